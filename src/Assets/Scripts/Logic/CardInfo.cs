/*
 * Holds one card's client-side state and derives what the interface and rule checks read from it:
 * display name, level and evolve eligibility, combat stats and a combined power score. Every
 * constructor except the empty one runs Init, which resolves ID through ItemData or CardData into
 * DataID and the fragment fields. The SItemInfo constructor then layers bag data, raw attributes,
 * skills and equipment from the server record on top. Data lazily caches the CardData row for
 * DataID, and most derived getters read it, so DataID must be settled first. Stats are recomputed
 * on every read from Data, Level, the CardTool star multiplier, AttributeEnhance and the summed
 * bonuses of the equipped items.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CardInfo : BaseUseItemInfo
{
	/// <summary>
	/// Defaults to -1 and is not set by any constructor here.
	/// </summary>
	public Int64 PlayerID = -1;
    /// <summary>
    /// Learned skills keyed by skill id divided by 1000, so ids 3001 and 3005 share slot 3 and the
    /// later write replaces the earlier one.
    /// </summary>
    public Dictionary<int,SkillLearnInfo> Skill = new Dictionary<int,SkillLearnInfo>();
    /// <summary>
    /// Equipped items keyed by part. SetEquipment is the writer in this class, and every equipment
    /// stat bonus and both CanEquipment checks iterate it.
    /// </summary>
    public Dictionary<int, EquipmentInfo> Equipments = new Dictionary<int, EquipmentInfo>();
    /// <summary>
    /// Raw server attribute values keyed by attribute id, filled once by the SItemInfo constructor.
    /// LostIslandBattleNum reads key 15 and PVPValid reads key 8.
    /// </summary>
    public Dictionary<int, int> Attribute = new Dictionary<int, int>();
    /// <summary>
    /// Key into the CardData and CardSubData tables. Init sets it, and the Data getter can
    /// overwrite it with a fallback id when no row exists.
    /// </summary>
    public int DataID;
    /// <summary>
    /// Have exp in no fragment
    /// </summary>
    public int EXP;
    /// <summary>
    /// Bit set read by CanExpedition (bit value 1) and CanMine (bit value 2); SetMine only ever
    /// adds bit 2.
    /// </summary>
    public int flag;
    /// <summary>
    /// Filled lazily by Data and never reset, so a later change to DataID does not refresh it.
    /// </summary>
    CardData m_Data = null;
    /// <summary>
    /// Set by InitInfo only when the card has an evolve stone row with Evolveornot 0;
    /// EvolveMaterial does its own lookup on each read.
    /// </summary>
    EvoloveStoneData m_EvoloveStoneData = null;
    /// <summary>
    /// Percent values for attribute ids 1 to 5, derived in the SItemInfo constructor from the raw
    /// value divided by 100.
    /// </summary>
    public Dictionary< int, float> AttributeEnhance = new Dictionary<int, float>();
    /// <summary>
    /// Filled from server attribute id 16.
    /// </summary>
    public int Star;

    /// <summary>
    /// is fragment
    /// </summary>
    public bool IsFragment;

    /// <summary>
    /// Leaves ID, DataID and all flags at their defaults, so reading Data before DataID is set
    /// looks up DataID 0.
    /// </summary>
    public CardInfo()
    {
    }

    /// <summary>
    /// Init runs before Level is set, which does no harm because InitInfo never reads Level.
    /// </summary>
    public CardInfo(int id)
    {
        Init(id);
        Level = 1;
    }

    public CardInfo(int id, int level)
    {
        Init(id);
        Level = level;
    }

    /// <summary>
    /// init card from server item info
    /// </summary>
    /// <param name="info">item info</param>
    /// <param name="bagID">bag id</param>
    public CardInfo(SItemInfo info, int bagID)
    {
        // Init runs first so that DataID, IsFragment and FragmentMax exist before the server
        // fields are applied. A fragment's Count of 1 from Init is then replaced by the server
        // count.
        Init(info.ID);
        Count = info.count;
        BagSlot = info.slot;
        BagID = bagID;
        Level = info.level;
        // EXP stays 0 unless an attribute with id 6 arrives.
        EXP = 0;
        flag = (int)info.flag;
        // Every attribute is copied into Attribute, including ids 6 and 16. Dictionary.Add throws
        // ArgumentException if the server sends the same attrID twice, and the same holds for
        // AttributeEnhance.
        foreach (SItemAttributeInfo attr in info.property)
        {
            if (attr.attrID == 6)
            {
                EXP = (int)attr.attrVal;
            }
            else if (attr.attrID == 16)
            {
                Star = (int)attr.attrVal;
            }
            else if (attr.attrID == 2 || attr.attrID == 4 || attr.attrID == 3 || attr.attrID == 5 || attr.attrID == 1)
            {
                // Converts the raw value to a percent: a raw 2500 gives 100 × 2500 / 10000 = 25.
                AttributeEnhance.Add((int)attr.attrID, 100f * (float)attr.attrVal / 10000f);
            }
            Attribute.Add((int)attr.attrID, (int)attr.attrVal);
        }
        foreach (KeyValuePair<int, SItemSkillInfo> skill in info.skillInfoMap)
        {
            // The map key divided by 1000 picks the slot, so key 2001 lands in Skill[2]. The
            // stored SkillLearnInfo takes its skill id from the value, not the key.
            Skill[skill.Key / 1000] = new SkillLearnInfo(skill.Value.skillID);
        }
        foreach (KeyValuePair<int, SCardEquipInfo> equip in info.equipmentMap)
        {
            // SetEquipment copies this card's BagID into each item, so it must run after BagID is
            // assigned above.
            SetEquipment(equip.Key, new EquipmentInfo(equip.Value, GameEnum.BAG_CARD));
        }
    }

    /// <summary>
    /// is bag item
    /// </summary>
    public bool IsInBag
    {
        // Only cards held in the card bag pass the level, skill, evolve and equipment checks
        // below.
        get
        {
            return BagID == GameEnum.BAG_CARD;
        }
    }

    /// <summary>
    /// Caches the row on first read. A DataID with no row is logged, DataID is rewritten to a fixed
    /// fallback id, and that row is used instead; the indexer throws KeyNotFoundException if the
    /// fallback row is missing as well. Because DataID itself changes, later reads of CardName,
    /// Pingzhi and Orientation also use the fallback id.
    /// </summary>
    public CardData Data
    {
        get
        {
            if (m_Data == null)
            {
                if (DataManager.Instance.CardData.ContainsKey(DataID))
                {
                    m_Data = DataManager.Instance.CardData[DataID];
                }
                else
                {
                    Debug.LogError("CardInfo Error ID："+ID + "_DataID:" + DataID);
                    DataID = 1002100;
                    m_Data = DataManager.Instance.CardData[DataID];
                }
            }
            return m_Data;
        }
    }

    /// <summary>
    /// 无尽海上
    /// </summary>
    public int LostIslandBattleNum
    {
        get
        {
            // Returns 0 when the server never sent attribute 15.
            if(Attribute.ContainsKey(15))
            {
                return Attribute[15];
            }
            return 0;
        }
    }

    /// <summary>
    /// get Orientation
    /// </summary>
    public int Orientation 
    {
        get
        {
           
                // Not cached, unlike Data. A DataID with no CardSubData row gives 0.
                if (DataManager.Instance.CardSubData.ContainsKey(DataID))
                {
                    return DataManager.Instance.CardSubData[DataID].Orientation;
                }

            return 0;
        }
    }

    /// <summary>
    /// get attack range
    /// </summary>
    public int AttackRangeReal
    {
        get
        {
            
            return Data.AttackRange;
        }
    }

    /// <summary>
    /// get carName
    /// </summary>
    public string CardName
    {
        get
        {
            // The last decimal digit of DataID is the grow-up count. For a DataID ending in 3, the
            // result is the name, then the CardColor tag for the rating, then "+ 3" and a closing
            // "[-]".
            int tGrowUPNum = DataID % 10;
            int tEvolve = Pingzhi;

            // Fragments and ids ending in 0 show the bare name.
            if (IsFragment || tGrowUPNum == 0)
            {
				return Data.Name;
            }
            else
            {
                return string.Format("{0} {1}+ {2}[-]", Data.Name, CardColor(Pingzhi), tGrowUPNum);
            }
        }
    }

    /// <summary>
	/// 获取当前卡牌的评级
	/// </summary>
	public int Pingzhi { get{return CardTool.Pingzhi(DataID);}}

    /// <summary>
    /// get cardColor
    /// </summary>
    string CardColor(int tEvolve)
    {
        // Ratings 1 to 5 each map to their own tag. Any other rating falls back to the same tag as
        // rating 1.
        if (tEvolve == 1)
        {
            return "[ffffff]";
        }
        else if (tEvolve == 2)
        {
            return "[6aff00]";
        }
        else if (tEvolve == 3)
        {
            return "[0bacff]";
        }
        else if (tEvolve == 4)
        {
            return "[b54cfe]";
        }
        else if (tEvolve == 5)
        {
            return "[ffa800]";
        }
        return "[ffffff]";
    }

    /// <summary>
    /// get cur maxExp
    /// </summary>
    public int CurMaxExp
    {
        get
        {
            // Exp required for the current level, taken through GetCardExp and its fallback.
            return GetCardExp(Level);
        }
    }

    /// <summary>
    /// get need card exp
    /// </summary>
    public int CurNeedExp
    {
        get
        {
            // Goes negative when EXP already exceeds the table value; for example, a table value
            // of 500 with EXP 620 gives -120.
            return GetCardExp(Level) - EXP;
        }
    }

    /// <summary>
    /// get next level, not max level next current level + 1
    /// get next level. if max level return currlevel
    /// </summary>
    public int NextLevel
    {
        get
        {
            // Caps at GameEnum.CardMaxLevel. With a max of 60, levels 59 and 60 both give 60.
            if (Level + 1 >= GameEnum.CardMaxLevel)
            {
                return GameEnum.CardMaxLevel;
            }
            else
            {
                return Level + 1;
            }
        }
    }

    /// <summary>
    /// if this is max level
    /// </summary>
    public bool IsMaxLevel
    {
        get
        {
            // Uses >=, so a level above the cap still counts as max.
            return Level >= GameEnum.CardMaxLevel;
        }
    }

    /// <summary>
    /// if card can level
    /// </summary>
    public bool CanLevel
    {
        get
        {
			//碎片不能升级
            if (IsFragment||!IsInBag)
            {
                return false;
            }
            int needExp = CurNeedExp;
            // All three conditions must hold: the card is not at max, the player's own level is at
            // least the card's next level, and PlayerInfoDataTool.AllExp covers the missing exp.
            // For example, card level 9, player level 10 and 300 exp needed with 450 available
            // gives true; with player level 9 it gives false.
            if (!IsMaxLevel && PlayerInfomation.Instance.Level >= NextLevel && PlayerInfoDataTool.AllExp >= needExp)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// if card can star
    /// </summary>
    public bool CanStar
    {
        get
        {
			return false;
        }
    }

    /// <summary>
    /// is have point to upgrade skill
    /// </summary>
    public bool CanSkill
    {
        get
        {
            if (IsFragment||!IsInBag)
            {
                return false;
            }
            // With no skill points the answer is false regardless of coin.
            if (PlayerInfomation.Instance.SkillPoint <= 0)
            {
                return false;
            }

            // Returns true for the first skill that the player can pay for and whose skill level
            // is below the card level. Returns false as soon as a skill has no SkillData entry,
            // even if a later skill would qualify, and also when Skill is empty.
            foreach (var item in Skill)
            {
                SkillLearnInfo skill = item.Value;
                if (!DataManager.Instance.SkillData.ContainsKey(skill.ID))
                {
                    return false;
                }
                SkillData skillData = DataManager.Instance.SkillData[skill.ID];
                // SkillCost returns 0 for a skill it cannot match, so such a skill always counts
                // as affordable here.
                bool haveCost = PlayerInfomation.Instance.Coin >= SkillCost(skill.ID);
                bool haveLevel = skillData.Level < Level;
                if (haveCost&&haveLevel)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// get next grow up data id
    /// </summary>
    public int NextEvolveID
    {
        get
        {
			// Zero means there is no next evolve step, both when EvolveMaterial is null and when
			// its NextEvolveID is 0.
			if(EvolveMaterial == null)
			{
				return 0;
			}

			return EvolveMaterial.NextEvolveID;
        }
    }

    /// <summary>
    /// if card is max grow up
    /// </summary>
    public bool IsMaxEvolve
    {
        get
        {
			// Also true for fragments and for cards without evolve data, since their NextEvolveID
			// is 0.
			return NextEvolveID == 0 ;
        }
    }

    /// <summary>
    /// if can grow
    /// </summary>
    public bool CanEvolve
    {
        get
        {

            if (!IsInBag)
            {
                return false;
            }
			if (IsFragment)
			{
				return false;
			}
			// The checks run in order: material row, coin, required level, then each material.
			EvoloveStoneData tMaterial = EvolveMaterial;
			if(tMaterial == null)
			{
				return false;
			}

			if(tMaterial.COST >PlayerInfomation.Instance.Coin)
			{
				return false;
			}
			if(tMaterial.NeedLevel > Level)
			{
				return false;
			}
			// Each entry holds an item id at index 0 and a required count at index 1, and a single
			// short item blocks the evolve. For example, an entry {501, 3} with two of item 501
			// held returns false.
			for(int i = 0; i< tMaterial.MaterialList.Count; ++i)
			{
				int[] material = tMaterial.MaterialList[i];
				int useItemNum = PlayerInfoDataTool.GetUseItemNumData (material [0] );
				if(useItemNum <  material[1])
				{
					return false;
				}
			}

			return true;
        }
    }

    /// <summary>
    /// get need card level
    /// </summary>
    public int NeedEvolveLevel
    {
        get
        {	
			// Returns 0 when there is no evolve material, which includes fragments.
			EvoloveStoneData tMaterial = EvolveMaterial;
			if( tMaterial == null)
			{
				return 0;
			}
			return tMaterial.NeedLevel;
        }
    }

    /// <summary>
    /// True if any equipped item reports CanEvolve. False outside the card bag or when no equipment
    /// is fitted.
    /// </summary>
    public bool CanEquipmentEvolve
    {
        get
        {
            bool canEquipmentEvolve = false;

            if (!IsInBag)
            {
                return false;
            }

            foreach (KeyValuePair<int, EquipmentInfo> item in Equipments)
            {
                EquipmentInfo ei = item.Value;
                if (ei.CanEvolve)
                {
                    canEquipmentEvolve = true;
                    break;
                }
            }
            return canEquipmentEvolve;
        }
    }

    /// <summary>
    /// Same scan as CanEquipmentEvolve, but using each item's CanLevel.
    /// </summary>
    public bool CanEquipmentLevel
    {
        get
        {
            bool canEquipmentLevel = false;

            if (!IsInBag)
            {
                return false;
            }

            foreach (KeyValuePair<int, EquipmentInfo> item in Equipments)
            {
                EquipmentInfo ei = item.Value;
                if (ei.CanLevel)
                {
                    canEquipmentLevel = true;
                    break;
                }
            }
            return canEquipmentLevel;
        }
    }
	/// <summary>
	/// Looked up on every read rather than taken from m_EvoloveStoneData. Returns null for
	/// fragments, for a card with no CardData row under Data.Id, for EvolveID 0, when there is no
	/// evolve stone row, or when the row's Evolveornot is 1. CanEvolve, NextEvolveID and
	/// NeedEvolveLevel treat null as no evolve.
	/// </summary>
	public EvoloveStoneData EvolveMaterial
	{
		get{
			EvoloveStoneData tData = null;
			if (IsFragment||!DataManager.Instance.CardData.ContainsKey(Data.Id))
			{
				return null;
			}
			//评级为CN的卡牌不能进化
			if(Data.EvolveID==0)
			{
				return null;
			}
			if(DataManager.Instance.EvoloveStoneData.ContainsKey(Data.Id))
			{
				tData = DataManager.Instance.EvoloveStoneData[Data.Id];
			}else{
				return null;
			}
			//0表示有下一个可进化id 1表示最高阶段已无进阶
			if(tData.Evolveornot == 1)
			{
				return null;
			}
			return tData;
		}
	}
	/// <summary>
	/// Adds three parts: a defense term, an attack term and 30 per skill level.
	/// </summary>
	public int Power{
		get{
			int tPower = 0;
			// Skill levels come from SkillData; skills with no entry add nothing.
			foreach (KeyValuePair<int, SkillLearnInfo> si in Skill )
			{
				var skillInfo = si.Value;
				if (DataManager.Instance.SkillData.ContainsKey(skillInfo.ID))
				{
					tPower += DataManager.Instance.SkillData[skillInfo.ID].Level;
				}
			}
			// Worked example: HP_ 1000, DefPhysics 100, DefMagic 60 and Dodge 0.2 give (100 + 80)
			// / 0.8 = 225.
			float tDef_Power = (HP_*0.1f + ((float)DefPhysics + (float)DefMagic)/2f)/(1f-Dodge);
			// The attack term scales inversely with the attack interval: AtkPhysics 200, AtkMagic
			// 100, Cri 0.5 and interval 2 give 300 × 1.5 × 60 / 2 = 13500.
			float tAtk_Pover = ((float)AtkPhysics+ (float)AtkMagic) * (1f + Cri)*60/AttackSpeed;
			float tSkill_Pover = tPower * 30;
			// With skill levels summing to 3 (worth 90), the example total is (int)(225 + 13500 +
			// 90) = 13815; the cast truncates any fraction.
			int Power = (int)(tDef_Power + tAtk_Pover + tSkill_Pover);
			return Power;
		}

	}

    /// <summary>
    /// summon cost get
    /// </summary>
    public int Cost
    {
        get
        {
            // Read straight from the card's CardData row.
            return Data.SummonCost;
        }
    }

	//销售价格
	public override int SellPrice
	{
        get
        {
            int v = 0;
            // The price is 0 when ItemData has no row for ID.
            if (DataManager.Instance.ItemData.ContainsKey(ID))
            {
                v = DataManager.Instance.ItemData[ID].Price;
            }
			// Fragments sell as a stack, so price 5 with Count 20 gives 100. Whole cards sell at
			// the single price.
			if (IsFragment) {
				v *= Count;
			}
			return v;
        }
	}



	#region Card Data
	public int CardIconIndex
	{
		get
		{	
			// The icon index is the CardData Type field.
			return Data.Type;
		}
	}

    public bool CanExpedition
    {
        get
        {
            // Bit value 1 in flag blocks expedition; a flag of 3 blocks both expedition and
            // mining.
            if ((this.flag & 1) == 1)
            {
                return false;
            }
            return true;
        }
    }

    public bool CanMine
    {
        get
        {
            // Bit value 2 in flag blocks mining, and SetMine sets it.
            if ((this.flag & 2) == 2)
            {
                return false;
            }
            return true;
        }
    }
    public void SetMine()
    {
        // ORs bit value 2 into flag and leaves bit 1 as it was; nothing in this class clears bit 2
        // again.
        this.flag = flag | 2;
    }

    public bool PVPValid
    {
        get
        {
            // Attribute 8 is passed to SyncTime.GetLeftTime, and while any time remains the card
            // is not valid for PVP. Cards without attribute 8 are valid.
            if (Attribute.ContainsKey(8))
            {
                TimeSpan sp = SyncTime.GetLeftTime(Attribute[8]);
                if (sp.TotalSeconds > 0.0)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public bool LostIslandValid
    {
        get
        {
			return true;
        }
    }

    public bool CanCompound
    {
        get
        {
            return false;//暂时屏蔽掉合成功能
        }
    }

    public float ATK_Enhance
    {
        get
        {
            // Each enhance getter returns 0 when the server sent no value for its attribute id: 2
            // for ATK, 4 for MATK, 3 for DEF, 5 for MDEF and 1 for HP.
            return AttributeEnhance.ContainsKey(2) ? AttributeEnhance[2] : 0;
        }
    }
    public float MATK_Enhance
    {
        get
        {
            return AttributeEnhance.ContainsKey(4) ? AttributeEnhance[4] : 0;
        }
    }
    public float DEF_Enhance
    {
        get
        {
            return AttributeEnhance.ContainsKey(3) ? AttributeEnhance[3] : 0;
        }
    }
    public float MDEF_Enhance
    {
        get
        {
            return AttributeEnhance.ContainsKey(5) ? AttributeEnhance[5] : 0;
        }
    }
    public float HP_Enhance
    {
        get
        {
            return AttributeEnhance.ContainsKey(1) ? AttributeEnhance[1] : 0;
        }
    }
    /// <summary>
    /// 攻击力强化上限
    /// </summary>
    public float ATK_EnhanceMax
    {
        get
        {
            // The rate key rounds Level up to a multiple of 5, so levels 1 to 5 use key 5 and
            // Level 7 uses (6 / 5 + 1) × 5 = 10. The max row is keyed by ID / 1000, and both
            // indexers throw KeyNotFoundException on a missing key.
            float value = (
                DataManager.Instance.DevilFruitMaxData[ID / 1000].ATK
                * DataManager.Instance.DevilFruitRateData[((Level - 1) / 5  + 1) * 5].Ratio
                * 100f / 100f);
            // The value is scaled by the star multiplier and truncated to a whole number, although
            // the property type is float.
            return (int)(value * PowerUp);

        }
    }
    /// <summary>
    /// 法攻强化上限
    /// </summary>
    public float MATK_EnhanceMax
    {
        get
        {
            float value = (
                DataManager.Instance.DevilFruitMaxData[ID / 1000].MATK
                * DataManager.Instance.DevilFruitRateData[((Level - 1) / 5 + 1) * 5].Ratio
                * 100f / 100f);
            // Same bucketing and truncation as ATK_EnhanceMax but using the MATK column; the DEF,
            // MDEF and HP getters below follow the same pattern.
            return (int)(value * PowerUp);
        }
    }
    /// <summary>
    /// 物防强化上限
    /// </summary>
    public float DEF_EnhanceMax
    {
        get
        {
            float value = (
                DataManager.Instance.DevilFruitMaxData[ID / 1000].DEF
                * DataManager.Instance.DevilFruitRateData[((Level - 1) / 5 + 1) * 5].Ratio
                * 100f / 100f);
            return (int)(value * PowerUp);
        }
    }
    /// <summary>
    /// 魔防强化上限
    /// </summary>
    public float MDEF_EnhanceMax
    {
        get
        {
            float value = (
                DataManager.Instance.DevilFruitMaxData[ID / 1000].MDEF
                * DataManager.Instance.DevilFruitRateData[((Level - 1) / 5 + 1) * 5].Ratio
                * 100f / 100f);
            return (int)(value * PowerUp);
        }
    }
    /// <summary>
    /// 生命上限强化上限
    /// </summary>
    public float HP_EnhanceMax
    {
        get
        {
            float value = (
                DataManager.Instance.DevilFruitMaxData[ID / 1000].HP
                * DataManager.Instance.DevilFruitRateData[((Level - 1) / 5 + 1) * 5].Ratio
                * 100f / 100f);
			return (int)(value * PowerUp);
        }
    }

    //规则 int 
    //属性		 	加成部分 等级加成
    //HP_Self       (Data.HP * Level + Data.HPBase) * PowerUp + HP_Enhance

    //AtkPhysics	(Data.ATK * Level + Data.ATKBase) * PowerUp + ATK_Enhance
    //DefPhysics	(Data.DEF * Level + Data.DEFBase) * PowerUp + DEF_Enhance
    //AtkMagic		(Data.MATK * Level + Data.MATKBase) * PowerUp + MATK_Enhance
    //DefMagic		(Data.MDEF * Level + Data.MDEFBase) * PowerUp + MDEF_Enhance


    //以下是 float
    //AttackSpeed	Data.AttackInterval
    //Dodge			Data.DODGE
    //Cri			Data.CRT

    private int HP_          { get { return (int)(HP_Self + Hp_AddEquipment); } }
    /// <summary>
    /// The self value and the equipment sum are added before truncating once, so fractions from
    /// both parts combine before the cut: 120.6 + 10.5 gives 131.
    /// </summary>
    private int AtkPhysics 
    { 
        get 
        { 
            float tempATK = AtkPhysics_Self + AtkPhysics_AddEquipment;
            return (int)tempATK; 
        } 
    }
    private int DefPhysics
    {
        get 
        {
            float tempDEF = DefPhysics_Self + DefPhysics_AddEquipment;
            return (int)tempDEF; 
        }
    }
    private float Dodge
    {
        // Kept as a fraction. Power divides by 1 - Dodge, and GetPropInfoFormat shows it as a
        // percent.
        get { float tempDodge = Dodge_Self + Dodge_AddEquipment; return tempDodge; }
    }
    private int AtkMagic
    {
        get { 
            float tempMATK = AtkMagic_Self + AtkMagic_AddEquipment;
            return (int)tempMATK; }
    }

    private int DefMagic
    {
        get {
            float tempMDEF = DefMagic_Self + DefMagic_AddEquipment;
            return (int)tempMDEF; }
    }
    private float Cri
    {
        get { float tempcri = Cri_Self + Cri_AddEquipment; return tempcri; }
    }
    /// <summary>
    /// Read from AttackInterval; Power divides by it.
    /// </summary>
    private float AttackSpeed{get{return (float)Data.AttackInterval;}}
    //能力值部分
    private float HP_Self			{get{return ((float)Data.HP			* Level	+ Data.HPBase)		* PowerUp + HP_Enhance;}}

    /// <summary>
    /// Worked example: ATK 10, Level 20, ATKBase 50, PowerUp 1.2 and ATK_Enhance 25 give (200 + 50)
    /// × 1.2 + 25 = 325. The enhance is added after the star multiplier, so stars do not scale it.
    /// </summary>
    private float AtkPhysics_Self   { get { return ((float)Data.ATK * Level + Data.ATKBase) * PowerUp + ATK_Enhance; } }
    private float DefPhysics_Self   { get { return ((float)Data.DEF * Level + Data.DEFBase) * PowerUp + DEF_Enhance; } }
    /// <summary>
    /// Dodge and crit come only from the data row and do not scale with level.
    /// </summary>
    private float Dodge_Self        { get { return (float)Data.DODGE; } }
    private float AtkMagic_Self     { get { return ((float)Data.MATK * Level + Data.MATKBase) * PowerUp + MATK_Enhance; } }
    private float DefMagic_Self     { get { return ((float)Data.MDEF * Level + Data.MDEFBase) * PowerUp + MDEF_Enhance; } }
    private float Cri_Self          { get { return (float)Data.CRT; } }

    /// <summary>
    /// 卡牌升星能力加成
    /// </summary>
    private float PowerUp      {get{return CardTool.CardUpgradeStarPowerUp(this);}}
    /// <summary>
    /// 装备加成
    /// </summary>
    private float Hp_AddEquipment
    {
        // Sums the HP_Sub of every equipped item, giving 0 when Equipments is empty. The other
        // AddEquipment getters below do the same for their own field.
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.HP_Sub;
            }
            return AddPower;
        }
    }
    private float AtkPhysics_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.AtkPhysics_Sub;
            }
            return AddPower;
        }
    }
    private float DefPhysics_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.DefPhysics_Sub;
            }
            return AddPower;
        }
    }
    private float Dodge_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.Dodge_Sub;
            }
            return AddPower;
        }
    }
    private float AtkMagic_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.AtkMagic_Sub;
            }
            return AddPower;
        }
    }
    private float DefMagic_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.DefMagic_Sub;
            }
            return AddPower;
        }
    }
    private float Cri_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.Cri_Sub;
            }
            return AddPower;
        }
    }
    /// <summary>
    /// 穿透
    /// </summary>
    private float Through
    {
        // The equipment sum for type 7 plus the card's own type 7 value. The eight getters below
        // combine the same two sources for types 8 to 15.
        get { return Through_AddEquipment + Through_Sub; }
    }

    /// <summary>
    /// 无视法防
    /// </summary>
    private float Ignoremagic
    {
        get { return Ignoremagic_AddEquipment + Ignoremagic_Sub; }
    }

    /// <summary>
    /// 吸血
    /// </summary>
    private float Vampire
    {
        get { return Vampire_AddEquipment + Vampire_Sub; }
    }
    /// <summary>
    /// 充能
    /// </summary>
    private float Energy
    {
        get { return Energy_AddEquipment + Energy_Sub; }
    }
    /// <summary>
    /// 控制衰减
    /// </summary>
    private float CtrlDown
    {
        get { return CtrlDown_AddEquipment + CtrlDown_Sub; }
    }
    /// <summary>
    /// 技能等级
    /// </summary>
    private float Skilllevel
    {
        get { return Skilllevel_AddEquipment + Skilllevel_Sub; }
    }
    /// <summary>
    /// 控制命中
    /// </summary>
    private float Resistance
    {
        get { return Resistance_AddEquipment + Resistance_Sub; }
    }
    /// <summary>
    /// 元素强化
    /// </summary>
    private float Element_Intensify
    {
        get { return Element_Intensify_AddEquipment + Element_Intensify_Sub; }
    }
    /// <summary>
    /// 元素抗性
    /// </summary>
    private float Element_Resistance
    {
        get { return Element_Resistance_AddEquipment + Element_Resistance_Sub; }
    }
    private float Through_Sub
    {
        get
        {
            // Through baseAttribute, type 7 reads key 1 of Data.Attribute, and a missing key
            // yields 0. The Sub getters below differ only in the type number.
            int _type=7;
            if (HaveThreeProp(_type))
            {
                return GetThreeAttribute(_type);
            }
            return 0;
        }
    }
    private float Ignoremagic_Sub
    {
        get
        {
            int _type = 8;
            if (HaveThreeProp(_type))
            {
                return GetThreeAttribute(_type);
            }
            return 0;
        }
    }
    private float Vampire_Sub
    {
        get
        {
            int _type = 9;
            if (HaveThreeProp(_type))
            {
                return GetThreeAttribute(_type);
            }
            return 0;
        }
    }
    private float Energy_Sub
    {
        get
        {
            int _type = 10;
            if (HaveThreeProp(_type))
            {
                return GetThreeAttribute(_type);
            }
            return 0;
        }
    }
    private float CtrlDown_Sub
    {
        get
        {
            int _type = 11;
            if (HaveThreeProp(_type))
            {
                return GetThreeAttribute(_type);
            }
            return 0;
        }
    }
    private float Skilllevel_Sub
    {
        get
        {
            int _type = 14;
            if (HaveThreeProp(_type))
            {
                return GetThreeAttribute(_type);
            }
            return 0;
        }
    }
    private float Resistance_Sub
    {
        get
        {
            int _type = 15;
            if (HaveThreeProp(_type))
            {
                return GetThreeAttribute(_type);
            }
            return 0;
        }
    }
    private float Element_Intensify_Sub
    {
        get
        {
            int _type = 12;
            if (HaveThreeProp(_type))
            {
                return GetThreeAttribute(_type);
            }
            return 0;
        }
    }
    private float Element_Resistance_Sub
    {
        get
        {
            int _type = 13;
            if (HaveThreeProp(_type))
            {
                return GetThreeAttribute(_type);
            }
            return 0;
        }
    }
    private float Through_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                // Asks each item for property type 7 and adds up the results.
                AddPower += e.Value.GetPropInfo(7);
            }
            return AddPower;
        }
    }
    private float Ignoremagic_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.GetPropInfo(8);
            }
            return AddPower;
        }
    }
    private float Vampire_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.GetPropInfo(9);
            }
            return AddPower;
        }
    }
    private float Energy_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.GetPropInfo(10);
            }
            return AddPower;
        }
    }
    private float CtrlDown_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.GetPropInfo(11);
            }
            return AddPower;
        }
    }
    private float Skilllevel_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.GetPropInfo(14);
            }
            return AddPower;
        }
    }
    private float Resistance_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.GetPropInfo(15);
            }
            return AddPower;
        }
    }
    private float Element_Intensify_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.GetPropInfo(12);
            }
            return AddPower;
        }
    }
    private float Element_Resistance_AddEquipment
    {
        get
        {
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.GetPropInfo(13);
            }
            return AddPower;
        }
    }
    private float Element_Intensify_Resistance
    {
        get
        {
            // Sums property type 13 over the equipped items.
            float AddPower = 0;
            foreach (KeyValuePair<int, EquipmentInfo> e in Equipments)
            {
                AddPower += e.Value.GetPropInfo(13);
            }
            return AddPower;
        }
    }
    /// <summary>
    /// Offset subtracted from a property type to get its key in Data.Attribute, so types 7 to 15
    /// read keys 1 to 9.
    /// </summary>
    int baseAttribute = 6;
    private bool HaveThreeProp(int _type)
    {
        // Guards GetThreeAttribute; for example, type 12 checks key 6.
        return Data.Attribute.ContainsKey(_type- baseAttribute);
    }
    private float GetThreeAttribute(int _type)
    {
        float _ResultValue = 0;
        // Any lookup failure is logged and 0 is returned instead of throwing.
        try
        {
            _ResultValue = Data.Attribute[_type - baseAttribute];
        }
        catch (Exception)
        {
            LogManager.Log_Error("CardInfo Error ID:" + ID + " Type:" + _type);
        }

        return 	_ResultValue;
    }
    #endregion
    /// <summary>
    /// when InitInfo it will be 0
    /// </summary>
    public int FragmentMax
    {
        // Set only by Init: to the merge row's MergeMaxNum for item ids, to 1 for ids found only
        // in CardData, and otherwise left at 0.
        get;
        private set;
    }
    /// <summary>
    /// 是否能合成
    /// </summary>
    public bool CanMerge
    {
        get
        {
            // Only fragments can merge, and only once Count reaches FragmentMax, so 29 held
            // against 30 needed gives false. While FragmentMax is still 0, any fragment passes.
            if (IsFragment)
            {
                return Count >= FragmentMax;
            }
            return false;
        }
    }
    /// <summary>
    /// init base data
    /// </summary>
    /// <param name="_id"></param>
    void Init(int _id)
    {
        // ID is set before the lookups so it is kept even if the try block fails.
        ID = _id;
        try
        {
            // ItemData is checked before CardData, so an id present in both tables is treated as
            // an item.
            if (DataManager.Instance.ItemData.ContainsKey(_id))
            {
                // Item type 16 marks a fragment: DataID points to the card it merges into and
                // Count starts at 1.
                if (DataManager.Instance.ItemData[_id].ItemType == 16)
                {
                    DataID = DataManager.Instance.ItemData[_id].MergeId;
                    IsFragment = true;
                    Count = 1;
                    if(DataManager.Instance.CardMergeData.ContainsKey(_id))
                    {
                        FragmentMax = DataManager.Instance.CardMergeData[_id].MergeMaxNum;
                    }
                }
                else if (DataManager.Instance.ItemData[_id].ItemType == 1)
                {
                    // Item type 1 is a whole card whose item id doubles as its DataID.
                    DataID = _id;
                    if (DataManager.Instance.CardMergeData.ContainsKey(_id))
                    {
                        FragmentMax = DataManager.Instance.CardMergeData[_id].MergeMaxNum;
                    }
                }
                else
                {
                    Debug.LogError("Prop Card ID Type is Error "+_id);
                }
            }
            else if (DataManager.Instance.CardData.ContainsKey(_id))
            {
                // Ids known only to CardData keep their own row id and need a single piece.
                DataID = DataManager.Instance.CardData[_id].Id;
                FragmentMax = 1;
            }
            else
            {
                // Unknown ids keep ID as DataID, so Data will log again later and switch to the
                // fallback.
                DataID = ID;
                Debug.LogError("Card ID Type is Error " + _id);
            }
        }
        catch (Exception)
        {
            // Exceptions are logged and swallowed, leaving whatever fields were already set.
            Debug.LogError("Card ID is Error,ID:"+ _id);
        }
        // Runs even after a failed lookup. It reads Data, which resolves DataID at this point.
        InitInfo();
    }

    /// <summary>
    /// init card and skill and equipment
    /// </summary>
    void InitInfo()
    {
        // Cleared first so that a repeated call cannot keep a stale row.
        m_EvoloveStoneData = null;

        // Fragments and cards with EvolveID 0 leave the field null.
        if (this.IsFragment)
        {

            return;
        }
        if (Data.EvolveID == 0)
        {
            return;
        }
        // Caches the row only when it exists and has Evolveornot 0, the same conditions
        // EvolveMaterial applies on each read.
        if (DataManager.Instance.EvoloveStoneData.ContainsKey(Data.Id)
            && DataManager.Instance.EvoloveStoneData[Data.Id].Evolveornot == 0
            )
        {
            m_EvoloveStoneData = DataManager.Instance.EvoloveStoneData[Data.Id];
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// set card skill 
    /// </summary>
    /// <param name="skillID">skillID</param>
    /// <param name="cooldown">cooldown</param>
    public void SetSkillCooldown(int skillID, Int64 cooldown)
    {
        // Uses the same id / 1000 slot as the constructor, so skill 2005 updates Skill[2]. The
        // slot must already exist or the indexer throws KeyNotFoundException. Both the stored
        // skill id and the cooldown are replaced.
        int key = skillID / 1000;
        Skill[key].ID = skillID;
        Skill[key].Cooldown = cooldown;
    }

    /// <summary>
    /// set card equipment
    /// </summary>
    /// <param name="order">index</param>
    /// <param name="info">equipmentInfo</param>
    public void SetEquipment(int part, EquipmentInfo info)
    {
        // Links the item back to this card and places it in this card's bag at slot = part. An
        // item already in that part is replaced without being unlinked.
        info.OwnerCard = this;
        info.BagID = this.BagID;
        info.BagSlot = part;
        Equipments[part] = info;
    }

    /// <summary>
    /// get card exp by level
    /// </summary>
    /// <param name="level">level</param>
    public static int GetCardExp(int level)
    {
        // A missing level falls back to the entry at GameEnum.CardMaxLevel; if that entry is also
        // missing, the indexer throws.
        if (DataManager.Instance.ExpData.ContainsKey(level))
        {
            return DataManager.Instance.ExpData[level];
        }
        return DataManager.Instance.ExpData[GameEnum.CardMaxLevel];
    }

    /// <summary>
    /// compare two card are equal
    /// </summary>
    /// <param name="pCardInfo">pCardInfo</param>
    /// <returns>is equal</returns>
    public bool IsEqual(CardInfo pCardInfo)
    {
        // Two cards count as equal when they occupy the same slot of the same bag, whatever their
        // IDs.
        if (pCardInfo.BagSlot == BagSlot
            && pCardInfo.BagID == BagID)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Maps a property type to its computed value: 0 HP, 1 physical attack, 2 physical defense, 3
    /// dodge, 4 magic attack, 5 magic defense, 6 crit, and 7 to 15 to the combined equipment and
    /// card extras. Any other type gives 0. Types 0, 1, 2, 4 and 5 return the int-truncated totals.
    /// </summary>
    public float GetPropInfo(int _CCardInfo_ProType)
    {
        float AttribInfo = 0;
        if (_CCardInfo_ProType == 0)
        {
            AttribInfo = this.HP_;
        }
        else if (_CCardInfo_ProType == 1)
        {
            AttribInfo = this.AtkPhysics;
        }
        else if (_CCardInfo_ProType == 2)
        {
            AttribInfo = this.DefPhysics;
        }
        else if (_CCardInfo_ProType == 3)
        {
            AttribInfo = this.Dodge;
        }
        else if (_CCardInfo_ProType == 4)
        {
            AttribInfo = this.AtkMagic;
        }
        else if (_CCardInfo_ProType == 5)
        {
            AttribInfo = this.DefMagic;
        }
        else if (_CCardInfo_ProType == 6)
        {
            AttribInfo = this.Cri;
        }
        else if (_CCardInfo_ProType == 7)
        {
            AttribInfo = this.Through;
        }
        else if (_CCardInfo_ProType == 8)
        {
            AttribInfo = this.Ignoremagic;
        }
        else if (_CCardInfo_ProType == 9)
        {
            AttribInfo = this.Vampire;
        }
        else if (_CCardInfo_ProType == 10)
        {
            AttribInfo = this.Energy;
        }
        else if (_CCardInfo_ProType == 11)
        {
            AttribInfo = this.CtrlDown;
        }
        else if (_CCardInfo_ProType == 14)
        {
            AttribInfo = this.Skilllevel;
        }
        else if (_CCardInfo_ProType == 15)
        {
            AttribInfo = this.Resistance;
        }
        else if (_CCardInfo_ProType == 12)
        {
            AttribInfo = this.Element_Intensify;
        }
        else if (_CCardInfo_ProType == 13)
        {
            AttribInfo = this.Element_Resistance;
        }
        return AttribInfo;
    }
    public string GetPropInfoFormat(int _CCardInfo_ProType)
    {
        string _StrAttrValue = "0.0";
        float oldValue = GetPropInfo(_CCardInfo_ProType);
        // Values at or below 0.00001, including negatives, show as "0.0".
        if (oldValue > 0.00001f)
        {
            // The default is two decimals, and the branches below override it.
            _StrAttrValue = oldValue.ToString("f2");
            // Dodge and crit are fractions, so the "P1" format multiplies by 100 and keeps one
            // decimal: 0.125 shows as 12.5 with a percent sign.
            if (_CCardInfo_ProType == 3)
            {
                _StrAttrValue = oldValue.ToString("P1");
            }
            else if (_CCardInfo_ProType == 6)
            {
                _StrAttrValue = oldValue.ToString("P1");
            }
            else if (_CCardInfo_ProType == 9)
            {
                // Types 9, 11, 12, 13 and 15 hold percent numbers, so they are divided by 100
                // before "P1"; a value of 25 shows as 25.0 percent.
                _StrAttrValue = (oldValue / 100).ToString("P1");
            }
            else if (_CCardInfo_ProType == 15 || _CCardInfo_ProType == 11)
            {
                _StrAttrValue = (oldValue / 100).ToString("P1");
            }
            else if (_CCardInfo_ProType == 12 || _CCardInfo_ProType == 13)
            {
                _StrAttrValue = (oldValue / 100).ToString("P1");
            }
            else if (Mathf.Abs(oldValue - (long)oldValue) < 0.0000000000001)
            {
                // Reached only by the other types. Whole values drop the decimals, so 325 shows as
                // "325" rather than "325.00".
                return oldValue.ToString();
            }
        }
        return _StrAttrValue;
    }
    /// <summary>
    /// get card skill cost
    /// </summary>
    /// <param name="_SkillID">skillID</param>
    /// <returns>cost</returns>
    public int SkillCost(int _SkillID)
    {
        // Matching by base id lets any level of a skill find its position in the card's skill
        // list.
        int baseID = CardTool.SkillBaseID(_SkillID);
        int type = -1;
        // The position of the first match picks the cost column, so a match at index 1 returns
        // UpgradeCost[1].
        for (int i = 0; i < Data.Skill.Length; i++)
        {
            int tempID = CardTool.SkillBaseID(Data.Skill[i]);
            if (tempID == baseID)
            {
                type = i;
                break;
            }
        }
        if (!DataManager.Instance.SkillData.ContainsKey(_SkillID))
        {
            return 0;
        }
        SkillData skillData = DataManager.Instance.SkillData[_SkillID];
        // Returns 0 when the card has no matching skill or the cost list is too short for that
        // position.
        if (type == -1 || type >= skillData.UpgradeCost.Count)
        {
            return 0;
        }
        return skillData.UpgradeCost[type];
    }
}
