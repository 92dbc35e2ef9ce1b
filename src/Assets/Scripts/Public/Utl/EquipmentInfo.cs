/*
 * Client-side data models for equipment, usable items, decks, other players, the player's guild
 * and chat, plus small localization and platform helpers. EquipmentInfo and UseItemInfo both
 * extend BaseUseItemInfo and look up their static records in DataManager.Instance tables when
 * constructed. EquipmentInfo then works out names, prices, stats and upgrade, evolve and star
 * eligibility afresh on every property read, so results follow the current tables, the player's
 * coin and level in PlayerInfomation.Instance, and material counts from PlayerInfoDataTool.
 * DeckInfo maps team slots to CardInfo objects taken from PlayerInfomation.Instance.CardData,
 * while PlayerInfo, MyClanInfo and ChatMessage copy fields from server message types in their
 * constructors. ChargeHandler only declares the login, server and payment operations that concrete
 * handlers supply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Equipment instance that can be a full piece or a fragment. Every constructor routes through
/// Init, which sets ID, DataID and the fragment state; all other properties are computed from those
/// fields on each read.
/// </summary>
public class EquipmentInfo : BaseUseItemInfo 
{
    /// <summary>
    /// Read from the server property list by InitStart or from SCardEquipInfo; UpgradeStarMaterial
    /// uses Star + 1 as its lookup key.
    /// </summary>
    public int Star;

    /// <summary>
    /// Key into DataManager.Instance.EquipmentData used by Data. Init sets it equal to ID, except
    /// for fragments, where it becomes the item's MergeId.
    /// </summary>
    public int DataID;

    /// <summary>
    /// Card that carries this equipment; BundleName falls back to its default name while this is
    /// null.
    /// </summary>
    public CardInfo OwnerCard = null;

    public bool IsFragment = false;

    public EquipmentInfo()
    { 
    }
    /// <summary>
    /// Count is assigned after Init because Init sets Count to 1 for fragments, and the server
    /// count must replace that value.
    /// </summary>
    public EquipmentInfo(SItemInfo info, int _bagID)
    {
        Init(info.ID);

        Count = info.count;
        Level = info.level;

        BagID = _bagID;
        BagSlot = info.slot;    

        InitStart(info);
    }

    /// <summary>
    /// Count is never assigned here, so it stays 1 for fragments (set by Init) and 0 for other
    /// items. Star comes straight from the message instead of a property scan.
    /// </summary>
    public EquipmentInfo(SCardEquipInfo info, int _bagID)
    {
        Init(info.equipID);

        Level = info.equipLevel;

        BagID = _bagID;
        Star = info.equipStar;
    }

    /// <summary>
    /// Level is set before Init, which does not touch Level, so the order does not change the
    /// result.
    /// </summary>
    public EquipmentInfo(int _id, CardInfo _Info)
    {
        Level = 1;
        OwnerCard = _Info;
        Init(_id);
    }

    public EquipmentInfo(int _id, int _Level, CardInfo _Info)
    {
        OwnerCard = _Info;
        Level = _Level;
        Init(_id);
    }

    /// <summary>
    /// Level is set after Init and Count only for fragments. For any other item Count keeps its
    /// default, so _Count is ignored; for a fragment it replaces the 1 that Init sets.
    /// </summary>
    public EquipmentInfo(int _id, int _Level, int _Count, CardInfo _Info)
    {
        OwnerCard = _Info;
        Init(_id);
        Level = _Level;

        if (IsFragment == true)
        {
            Count = _Count;
        }
    }

    //绑定模型
    public string BundleName
    {
        // Builds "<name>_<Evolve>" from the owner card's per-slot bundle map, keyed by this item's
        // EquipType. If there is no owner card, no EquipmentCardData entry for the card's real ID,
        // or no entry for the slot, it returns the fixed default name.
        get
        {
            if (OwnerCard == null)
            {
                return "TXJ_1";
            }
           int CardID= CardTool.CardRealID(OwnerCard);
           if (DataManager.Instance.EquipmentCardData.ContainsKey(CardID) == false)
           {
               return "TXJ_1";
           }

           EquipmentCardData EquipmentCard = DataManager.Instance.EquipmentCardData[CardID];

           int Stage = Evolve;
           if (EquipmentCard.EquipmentBundleNameList.ContainsKey(this.Data.EquipType) == true)
           {
               return EquipmentCard.EquipmentBundleNameList[this.Data.EquipType] + "_" + Stage;
           }

           return "TXJ_1";
        }
    }
    //进化
    public int Evolve
    {
        // The evolve stage is the hundreds digit of ID plus one. For ID 12345: 12345 % 1000 = 345,
        // 345 / 100 = 3, so the stage is 4. The result always lies in 1..10.
        get
        {
            //可以判断id的进化阶段
            int EvolveStage = ((ID % 1000) / 100) + 1;
            return EvolveStage;
        }
    }
    //是否在背包中
    public bool IsInBag
    {
        get
        {
	        // True only when BagID equals GameEnum.BAG_CARD; items in the equipment bag report
	        // false.
	        return BagID==GameEnum.BAG_CARD;
        }
    }

    /// <summary>
    /// Upgrade cost, evolve and star data all depend on this check, and each of them returns 0 or
    /// an empty result when it is false.
    /// </summary>
    public bool IsVaildEquipmentSudData
    {
        get
        {
            if (DataManager.Instance.EquipmentSubData.ContainsKey(ID) == true)
            {
                return true;
            }
            return false;
        }
    }


    //数据
    public EquipmentData Data
    {
        // Looks up the record by DataID, not ID, so a fragment reports the stats and name of the
        // equipment it merges into.
        get { 
	        //宝物数据
            if (DataManager.Instance.EquipmentData.ContainsKey(DataID) == true)
            {
                return DataManager.Instance.EquipmentData[DataID];
            }
            // On a missing record the error is logged and a fixed fallback record is returned
            // instead of throwing.
            Debug.LogError("ID:" + ID + "_" + DataID);

            return DataManager.Instance.EquipmentData[511100];
        }
    }

    //装备名字 + 进化数
    public string ItemName
    {
        // Fragments and stage-1 items show the plain name. Otherwise the stage is shown after a
        // color tag from CardColor, and the trailing [-] closes that tag.
        get
        {
            int Stage=Evolve;
            if (IsFragment == true || Stage <= 1)
            {
                return Data.Name;
            }
            return String.Format("{0} {1}+ {2}[-]",Data.Name,CardColor(Stage),Stage);
        }
    }
     
    /// <summary>
    /// Stages 1 to 5 each map to their own tag. Stages 6 to 10, which Evolve can produce, get the
    /// same tag as stage 1.
    /// </summary>
    string CardColor(int _Evolve )
    {
         if (_Evolve == 1)
         {
             return "[ffffff]"; //白
         } 
         else if (_Evolve == 2)
         {
             return "[6aff00]";//绿
         }
         else if (_Evolve == 3)
         {
             return "[0bacff]";//蓝
         }
         else if (_Evolve == 4)
         {
             return "[b54cfe]";//紫
         }
         else if (_Evolve == 5)
         {
             return "[ffa800]";//橙
         }
         return "[ffffff]"; //白
    }
    #region Public
    //属性
    public float Power
    {
        get
        {
            return 0;
        }
    }

    /// <summary>
    /// Price per unit comes from ItemData and is 0 when ID has no entry. Only fragments multiply by
    /// Count, so a non-fragment stack reports the price of a single piece.
    /// </summary>
    public override int SellPrice
    {
        get
        {
            //资源没有
            int _SellPrice = 0;
            if (DataManager.Instance.ItemData.ContainsKey(ID))
            {
                _SellPrice= DataManager.Instance.ItemData[ID].Price;
            }
            if (IsFragment == true)
            {
                _SellPrice*=Count;
            }

            return _SellPrice;
        }
    }
    #endregion

    #region 升级 Update
    public bool IsMaxLevel
    {
        get
        {
            return Level >= GameEnum.EquipmentMaxLevel;
        }
    }
    //下等级
    public int NextLevel
    {
        get {
            // Clamped so the value never exceeds the maximum. At Level = max - 1 the condition is
            // false and the maximum is returned, which equals Level + 1 anyway.
            return Level+1 < GameEnum.EquipmentMaxLevel ? Level + 1 : GameEnum.EquipmentMaxLevel;
        }
    }

    //升级需要铜钱
    public int NeedMoneyUpgrade
    {
        // Multiplies the item's LevelupMoney factor by the cost row for the current Level. For
        // example, a factor of 3 and a row Money of 200 give 600.
        get
        {
            if (IsVaildEquipmentSudData==true)
            {
                return DataManager.Instance.EquipmentSubData[ID].LevelupMoney* DataManager.Instance.EquipmentLevelupCostData[Level].Money;
            }
            return 0;
        }
    }

    //是否可以升级　
    public bool CanLevel
    {
        // Upgrading is allowed only in the equipment or card bag, below the level cap, with enough
        // coin, and when NextLevel does not exceed the player's level. For example, a level-20
        // player cannot raise an item from 20 to 21.
        get
        {
            if (BagID == GameEnum.BAG_EQUIPMENT || BagID == GameEnum.BAG_CARD)
            {
                if (IsMaxLevel || NeedMoneyUpgrade > PlayerInfomation.Instance.Coin || NextLevel > PlayerInfomation.Instance.Level)
                {
                    return false;
                }
                return true;
            }
            return false;
        }
    }

    #endregion

    #region 进阶 Evolve

    //进化所需要铜钱
    public int NeedMoneyEvolve
    {
        get
        {
            if (IsVaildEquipmentSudData == true)
            {
                return DataManager.Instance.EquipmentSubData[ID].EvolveMoney;
            }
	        return 0;
        }
    }

    //进阶后装备ID
    public int NextevolveID
    {
        // Returns Nextevolve only while Evolveornot is 0. Every other case returns 0, which
        // IsMaxEvolove and CanEvolve read as no further evolution.
        get
        {
            if (IsVaildEquipmentSudData == true)
            {
                EquipmentSubData EquipmentData = DataManager.Instance.EquipmentSubData[ID];
                if (EquipmentData.Evolveornot == 0)
                {
                    return EquipmentData.Nextevolve;
                }
            }        
	        return 0;
        }
    }

    //进化需要 强化等级
    public int EvolveLimitLevel
    {
        get
        {
            if (IsVaildEquipmentSudData == true)
            {
                return DataManager.Instance.EquipmentSubData[ID].EvolveLimitLevel;
            }
	        return 0;
        }
    }
    //进化材料 ID Count
    public Dictionary<int, int> EvolveMaterial
    {
        // Maps material item ID to required count. A new empty dictionary is returned when there
        // is no sub data, so callers can iterate without a null check.
        get
        {
            if (IsVaildEquipmentSudData == true)
            {
                return DataManager.Instance.EquipmentSubData[ID].EvolveMaterial;
            }
            return new Dictionary<int, int>();
        }
    }
    //进阶满级
    public bool IsMaxEvolove
    {
        get {
            if (NextevolveID == 0)
            {
                return true;
            }
            return false;
        }
    }
    //能进化
    public bool CanEvolve
    {
        // Checks run in order: bag, fragment, evolve ceiling, required enhancement level, coin,
        // then each material count. The first failing check returns false.
        get
        {
            if (BagID == GameEnum.BAG_EQUIPMENT || BagID == GameEnum.BAG_CARD)
            {
                //满级
                if (IsFragment == true || IsMaxEvolove == true || IsVaildEquipmentSudData==false || NextevolveID == 0)
                {
                    return false;
                }

                //进化需要强化等级
                if (Level < EvolveLimitLevel )
                {
                    return false;
                }

                //进化所需要铜钱不足
                if (PlayerInfomation.Instance.Coin < NeedMoneyEvolve)
                {
                    return false;
                }

                // A table entry with no materials is treated as not evolvable rather than as free.
                if (EvolveMaterial.Count==0)
                {
                    return false;
                }
                //进阶材料不足
                foreach (var item in EvolveMaterial)
                {
                    int ItemID = item.Key;
                    int ItemCount = item.Value;
                    //材料数量不足
                    if (PlayerInfoDataTool.GetBankNum(ItemID)<ItemCount)
                    {
                        return false;
                    }
                }
                return true;
            }        
	        return false;
        }
    }


    #endregion

    #region 升星 Star
    /// <summary>
    /// Multiplier from EquipmentTool that scales the level-based stats (HP through magic defence)
    /// for the current star.
    /// </summary>
    private float PowerUp
    {
        get {
            return EquipmentTool.EquipmentUpgradeStarPowerUp(this);
        }
    }
    //升星材料
    public Dictionary<int, int> UpgradeStarMaterial
    {
        // Materials are keyed by target star, so with Star = 2 the entry for key 3 is read. If
        // that key is missing, or there is no sub data, an empty dictionary is returned.
        get {
            //宝物升阶有效
            if (IsVaildEquipmentSudData == true && DataManager.Instance.EquipmentSubData[ID].UpgradeStarMaterial.ContainsKey(Star + 1) == true)
            {
                return DataManager.Instance.EquipmentSubData[ID].UpgradeStarMaterial[Star + 1];
            }
            return new Dictionary<int, int>();
        }
    }

    public bool IsMaxStar
    {
        get
        {          
            // The maximum star is reached when no material entry exists for Star + 1.
            return UpgradeStarMaterial.Count == 0;
        }
    }

    //能升星
    public bool CanStar
    {
        // Same bag and fragment checks as CanEvolve, followed by a material-count check; no coin
        // cost is checked for starring.
        get
        {
            if (BagID == GameEnum.BAG_EQUIPMENT || BagID == GameEnum.BAG_CARD)
            {
                //满级
                if (IsFragment == true || IsMaxStar == true || IsVaildEquipmentSudData == false)
                {
                    return false;
                }
                foreach (var item in UpgradeStarMaterial)
                {
                    int ItemID = item.Key;
                    int ItemCount = item.Value;
                    //材料数量不足
                    if (PlayerInfoDataTool.GetBankNum(ItemID) < ItemCount)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }


    #endregion 

    #region  碎片  Fragment 

    /// <summary>
    /// Filled by Init from EquipmentMergeData only when an entry exists for the ID. Otherwise it
    /// stays 0, and CanCompound then holds for any fragment whose Count is at least 0.
    /// </summary>
    public int FragmentMax
    {
        get;
        private set;
    }


    /// <summary>
    /// Only fragments can compound, and only once Count reaches FragmentMax. For example, 30 of 30
    /// pieces returns true.
    /// </summary>
    public bool CanCompound
    {
        get
        {
            if (IsFragment == false)
            {
                return false;
            }
            return Count >= FragmentMax;
        }
    }
    #endregion
    #region 属性 Property
    //基础属性 HP 物攻 物防
    public float HP_Sub
    {
        get
        {
            // Per-level growth times Level plus a base value, scaled by PowerUp. For example, HP
            // 10, HPBase 50, Level 3 and PowerUp 1.2 give (30 + 50) * 1.2 = 96. The next four
            // stats use the same formula.
            return  ( Data.HP * Level + Data.HPBase) * PowerUp;
        }
    }
    public float AtkPhysics_Sub
    {
        get
        {
            return  (Data.ATK * Level + Data.ATKBase) * PowerUp;
        }
    }
    public float DefPhysics_Sub
    {
        get
        {
            return  (Data.DEF * Level + Data.DEFBase) * PowerUp;
        }
    }
    //基础属性 魔攻 魔防
    public float AtkMagic_Sub
    {
        get
        {
            return  (Data.MATK * Level + Data.MATKBase) * PowerUp;
        }
    }
    public float DefMagic_Sub
    {
        get
        {
            return  (Data.MDEF * Level + Data.MDEFBase) * PowerUp;
        }
    }
    //基础属性 闪避 暴击
    public float Dodge_Sub
    {
        get
        {
            // Dodge and crit are read flat from Data and scale with neither Level nor PowerUp.
            return  Data.DODGE;
        }
    }
    public float Cri_Sub
    {
        get
        {
            return  Data.CRT ;
        }
    }
    #endregion 


    #region 加载,序列化,反序列化（Load,SerializeFieldData,Deserialize）
    //init
    void Init(int _id)
    {
        // ID and DataID start equal. If ItemData has no entry for the ID, the method returns here
        // with IsFragment false and FragmentMax 0.
        ID = _id;  
        
        DataID = _id;
        if (DataManager.Instance.ItemData.ContainsKey(_id)==false)
        {
            return;
        }
        
        //碎片数据
        if (DataManager.Instance.ItemData[_id].ItemType == 13)
        { 
            // Fragments (ItemType 13) redirect DataID to MergeId, so Data and every stat read the
            // target equipment. Count is reset to 1 here, which is why constructors assign Count
            // afterwards.
            DataID = DataManager.Instance.ItemData[_id].MergeId;
            IsFragment = true;
            Count = 1;//碎片有拥有

            if (DataManager.Instance.EquipmentMergeData.ContainsKey(_id) == true)
            {
                FragmentMax = DataManager.Instance.EquipmentMergeData[_id].MergeMaxNum;
            }
        }
        //需要合成
        else if (DataManager.Instance.ItemData[_id].ItemType == 12)
        {
            // Items of ItemType 12 keep their own DataID and stay non-fragments, but still read
            // FragmentMax when a merge entry exists.
            DataID = _id;
            if (DataManager.Instance.EquipmentMergeData.ContainsKey(_id) == true)
            {
                FragmentMax = DataManager.Instance.EquipmentMergeData[_id].MergeMaxNum;
            }
        }
        else
        {
            // Any other ItemType is only logged; the object keeps ID and DataID and is still
            // usable.
            Debug.LogError("Equipment Type is Error,ID:" + _id);        
        }
       


    }

    //init start
    void InitStart(SItemInfo info)
    {
        // Takes the first property whose attrID is 16 and stops there. Star stays 0 when no such
        // property is present.
        foreach (var item in info.property)
        {
            if (item.attrID == 16)
            {
                Star = (int)item.attrVal;
                break;
            }
        }
    }

    #region 六项属性相关＋三项属性相关
    /// <summary>
    /// Offset between GetPropInfo type numbers and Data.Attribute keys: type 9 reads key 3, and
    /// type 15 reads key 9.
    /// </summary>
    int baseAttribute = 6;//六项属性开头

    /// <summary>
    /// Values at or below 0.00001 return an empty string, so zero and negative values show nothing.
    /// </summary>
    public string GetPropInfoFormat(int _type)
    {
        string _Info = string.Empty;
        float _value = GetPropInfo(_type);
         //数值不为0
        if (_value > 0.00001)
        {
            _Info = _value.ToString("f2");
            //百分数
            if (_type == 3 || _type == 6)
            {
                // Types 3 and 6 already hold fractions: 0.125 formats as 12.5 percent with one
                // decimal.
                _Info = _value.ToString("P1");//100%
            }//X/100 + 200%
            else if (_type == 11 || _type == 9 || _type == 15 || _type == 12 || _type == 13)
            {
                // These types hold values scaled by 100, so 25 becomes 0.25 and then 25.0 percent.
                _Info = (_value / 100f).ToString("P1");
            }
            else if(Mathf.Abs(_value-(long)_value)<1e-13)//整数
            {
                // Whole numbers print without decimals, so 80 gives "80". Other values keep the
                // two-decimal form, so 12.5 gives "12.50".
                return _value.ToString();
            }

        }
        return _Info;
    }

    //获取属性
    public float GetPropInfo(int _type)
    { 
        // Types 0 to 6 come from the stat properties above. Types 7 to 15 come from Data.Attribute
        // only when HaveThreeProp finds the key. Any other type, or a missing key, returns 0.
        if ( _type == 0)
        {
	        return HP_Sub;
        }
        else if ( _type == 1)
        {
            return AtkPhysics_Sub;
        }
        else if ( _type == 2)
        {
            return DefPhysics_Sub;
        }  
        else if ( _type == 3)
        {
            return Dodge_Sub;
        }
        else if ( _type == 4)
        {
            return AtkMagic_Sub;
        } 
        else if ( _type == 5)
        {
            return DefMagic_Sub;
        }
        else if ( _type == 6)
        {
            return Cri_Sub;
        }
        else if ( _type == 7 && HaveThreeProp(_type) == true)
        {
            // Only types 7 and 8 grow with Level; types 9 to 15 return the table value unchanged.
            return Data.Attribute[_type - baseAttribute] * Level;
        }
        else if ( _type == 8 && HaveThreeProp(_type) == true)
        {
            return  Data.Attribute[_type - baseAttribute] * Level;
        }
        else if ( _type == 9 && HaveThreeProp(_type) == true)
        {
            return Data.Attribute[_type - baseAttribute];
        }
        else if ( _type == 10 && HaveThreeProp(_type) == true)
        {
            return Data.Attribute[_type - baseAttribute] ;
        }
        else if (_type == 11 && HaveThreeProp(_type) == true)
        {
            return Data.Attribute[_type - baseAttribute];
        }
        else if (  _type == 14 && HaveThreeProp(_type) == true)
	    {
            return Data.Attribute[_type - baseAttribute];
	    }
        else if (_type == 15 && HaveThreeProp(_type) == true)
        {
            return Data.Attribute[_type - baseAttribute] ;
        }

        else if (_type == 12 && HaveThreeProp(_type) == true)
        {
            return Data.Attribute[_type - baseAttribute] ;
        }
        else if (_type == 13 && HaveThreeProp(_type) == true)
        {
            return Data.Attribute[_type - baseAttribute] ;
        }  
        return 0;
    }
    //属性格式 与新数据相比
    public string GetPropInfoFormat(int _type,EquipmentInfo _NewInfo)
    {
        // Shows the gain from this item to _NewInfo. A drop or no change gives an empty string,
        // because only differences above 0.00001 are formatted.
        float _NewValue = _NewInfo.GetPropInfo(_type);
        float _CurrentValue = GetPropInfo(_type);
        float _Value = _NewValue - _CurrentValue;

        string _Info = string.Empty;
        //数值不为0
        if (_Value > 0.00001)
        {
            _Info = _Value.ToString("f2");
            //百分数
            if (_type == 3 || _type == 6)
            {
                _Info = _Value.ToString("P1");//100%
            }//X/100 + 200%
            else if (_type == 11 || _type == 9 || _type == 15)
            {
                _Info = (_Value / 100f).ToString("P1");
            }
            //传导加成
            else if(_type == 14)
            {
                // Type 14 differences are truncated toward zero, so a gain of 3.7 shows as "3".
                return ((int)_Value ).ToString() ;   
            }
            else if(Mathf.Abs(_Value-(long)_Value)<1e-13)
            {
                return _Value.ToString();
            }

        }
        return _Info;
    }
    //属性值 与新数据相比
    public float GetPropInfo(int _type,EquipmentInfo _NewInfo)
    {
        // Signed difference from this item to _NewInfo, so the result is negative when the new
        // item is weaker.
        float _NewValue = _NewInfo.GetPropInfo(_type);
        float _CurrentValue = GetPropInfo(_type);
        float _Value = _NewValue - _CurrentValue;
        return _Value;
    }

    bool HaveThreeProp(int _type)
    {
        return Data.Attribute.ContainsKey(_type - baseAttribute);
    }

    #endregion

    #endregion
}

/// <summary>
/// Tracks a learned skill and the cooldown stamp for its next use.
/// </summary>
public class SkillLearnInfo
{
    public int ID;

    public long Cooldown;

    public SkillLearnInfo(int _id)
    {
        ID = _id;
        Cooldown = 0;
    }
    public bool IsInCoolDown
    {
        get
        {
            // A cooldown of 0 means the skill has never been put on cooldown, so the time lookup
            // is skipped.
            if (Cooldown == 0)
            {
                return false;
            }
            TimeSpan _LeftTime=SyncTime.GetLeftTime(Cooldown);
            // Still cooling while SyncTime reports a positive time left for the stored stamp.
            return _LeftTime.TotalSeconds > 0;
        }

    }
}

//所有物品的基类
public class BaseUseItemInfo
{
    public int ID;

    public int Count;

    /// <summary>
    /// Both bag fields are -1 until a constructor or caller assigns them.
    /// </summary>
    public int BagID =-1;
    public int BagSlot =-1;

    public int ItemType =-1;    //物品类型
    public int Level = 1;

    public BaseUseItemInfo()
    {

    }

    /// <summary>
    /// Returns 0 unless overridden; EquipmentInfo and UseItemInfo both supply their own price.
    /// </summary>
    public virtual int SellPrice
    {
        get
        {
            return 0;
        }
    }
}

/// <summary>
/// Non-equipment item whose static record is resolved once in Init and cached in itemData.
/// </summary>
public class UseItemInfo : BaseUseItemInfo 
{

    UseItemData itemData;

    #region 构造函数
    public UseItemInfo(int _ID)
    {    
        // The one-argument form creates a zero-count item, so its SellPrice is 0.
        Init(_ID, 0, -1, -1);
    }
    public UseItemInfo(int _ID, int _num)
    {
        Init(_ID, _num, -1, -1);
    }
    public UseItemInfo( int _ID, int _num, int _BagSlot)
    {
        Init(_ID, _num, _BagSlot, -1);
    }
    public UseItemInfo(int _ID, int _num, int _BagSlot, int _BagID)
    {
        Init(_ID, _num, _BagSlot, _BagID);
    }

    #endregion

    #region 属性

    public string ItemName
    {
        get
        {
            // Init always assigns itemData, so the empty result only applies if the field is
            // cleared later.
            if (itemData==null)
            {
                return string.Empty;
            }
	        return itemData.Name;
        }
    }

    public UseItemData Data
    {
        get
        {  
            if (itemData != null)
            {
	            return itemData;
            }
            return DataManager.Instance.ItemData[81001];
        }
    }

    public int IntParam
    {
        get
        {
            return Data.IntParam;
        }
    }
    #endregion 

    #region  构造辅助
    /// <summary>
    /// BagSlot and BagID default to -1 through the shorter constructors. ItemType is set only when
    /// the ID is found and otherwise stays -1.
    /// </summary>
    void Init(int _ID, int _num, int _BagSlot ,int _BagID)
    {
        ID = _ID;
        BagSlot = _BagSlot;
        Count = _num;
        BagID = _BagID;
        if (DataManager.Instance.ItemData.ContainsKey(ID))
        {
            ItemType = DataManager.Instance.ItemData[ID].ItemType;
	        itemData = DataManager.Instance.ItemData[ID];
        }
        else
        {
            Debug.LogError("UseItemInfo ID Error." + _ID);
            // An unknown ID is logged and replaced by a fixed fallback record, but ID keeps the
            // unknown value.
            itemData=DataManager.Instance.ItemData[81001];
        }


    }


    #endregion
    public override int SellPrice
    {
        get
        {
            // Unit price times Count, so a stack of 5 at price 20 sells for 100.
            return itemData.Price * Count;
        }
    }
  
}

/// <summary>
/// Team layout: CardSlot keys are team positions and values are cards from
/// PlayerInfomation.Instance.CardData, which is keyed by bag slot.
/// </summary>
public class DeckInfo
{

    public int ID;//编队ID
    
    public int LeaderTeamSlot; //队长槽

    public Dictionary<int, CardInfo> CardSlot = new Dictionary<int, CardInfo>(); // 编队槽
    #region 构造
    public DeckInfo()
    {
    
    }
    /// <summary>
    /// The given dictionary becomes CardSlot itself, so later changes made through either reference
    /// are shared.
    /// </summary>
    public DeckInfo(Dictionary<int, CardInfo> pCardSlot,int pLeaderTeamSlot,int pID)
    {
        ID = pID;
        CardSlot = pCardSlot;
        LeaderTeamSlot = pLeaderTeamSlot;
    }

    #endregion
    public CardInfo GetCard(int slot)
    {
        if (!CardSlot.ContainsKey(slot))
            return null;
        return CardSlot[slot];
    }//end function GetCard

    public void SetCaptain(int iDeckIndex)
    {
        LeaderTeamSlot = iDeckIndex;
    }

    /// <summary>
    /// 本地添加卡牌
    /// </summary>
    /// <param name="iSlot"></param>
    /// <param name="sCardInfo"></param>
    public void UpdateCardInfo(int iSlot, SCardArrayCardInfo sCardInfo)
    {
        // The card is taken from the player's card data by the message's bag slot and replaces or
        // fills the team slot. The captain flag only moves the leader to this slot and never
        // clears it.
        if (CardSlot.ContainsKey(iSlot))
        {
            CardSlot[iSlot] = PlayerInfomation.Instance.CardData[(int)sCardInfo.slot];
            if (sCardInfo.isCaptain)
            {
                LeaderTeamSlot = iSlot;
            }
        }
        else
        {
	        CardSlot.Add(iSlot,PlayerInfomation.Instance.CardData[(int)sCardInfo.slot]);
            if (sCardInfo.isCaptain)
            {
                LeaderTeamSlot = iSlot;
            }
        }
    }

    /// <summary>
    /// 本地添加卡牌
    /// </summary>
    /// <param name="iSlot"></param>
    /// <param name="iCardSlot"></param>
    public void UpdateCardInfoSlot(int iSlot, int iCardSlot)
    {
        if (CardSlot.ContainsKey(iSlot))
        {
	        CardSlot[iSlot] = PlayerInfomation.Instance.CardData[iCardSlot];
        }
        else
        {
            CardSlot.Add(iSlot, PlayerInfomation.Instance.CardData[iCardSlot]);
        }
    }

    /// <summary>
    /// 本地移除卡牌
    /// </summary>
    /// <param name="iSlot"></param>
    /// <param name="iCardSlot"></param>
    public void RemoveCardInfoSlot(int iSlot, int iCardSlot)
    {
        // Removing the leader's slot leaves LeaderTeamSlot unchanged, so GetLeaderCard returns
        // null until a new captain is set.
        if (CardSlot.ContainsKey(iSlot) == true)
        {
            CardSlot.Remove(iSlot);
        }
    }

    //是否有这个卡片
    public bool IsHaveCard(int iCardSlot)
    {
        // Matches on BagSlot alone; the CardInfo overload below also requires the same BagID.
        foreach (var item in CardSlot)
        {
            int _iCardSlot = item.Value.BagSlot;
            int _iBagID = item.Value.BagID;
            if (_iCardSlot == iCardSlot)
            {
                return true;
            }
        }
        return false;
    }

    //是否有这个卡片
    public bool IsHaveCard(CardInfo _Info)
    {
        foreach (var item in CardSlot)
        {
            
            int _iCardSlot = item.Value.BagSlot;
            int _iBagID = item.Value.BagID;
            if (_iCardSlot == _Info.BagSlot && _iBagID == _Info.BagID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// BagSlot could not be same
    /// </summary>
    /// <param name="iCardSlot"></param>
    public void UpdateCardInfo(int iCardSlot)
    {
        // Reloads the first team entry whose card sits in bag slot iCardSlot from the current card
        // data. The loop stops right after the write, so the dictionary is not enumerated further
        // once modified.
        foreach (var item in CardSlot)
        {
            int _iCardSlot = item.Value.BagSlot;
            if (_iCardSlot == iCardSlot)
            {
                UpdateCardInfoSlot(item.Key, item.Value.BagSlot);
                break;
            } 
        }
    }

    /// <summary>
    /// 队伍槽是否有英雄
    /// </summary>
    /// <param name="iCardSlot"></param>
    /// <returns></returns>
    public bool IsHaveTeamSlotCard(int iCardSlot)
    {
        if (CardSlot.ContainsKey(iCardSlot))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 只返回队长服务器对应的卡片
    /// </summary>
    /// <returns></returns>
    public CardInfo GetLeaderCard()
    {
        CardInfo _CardInfo=null;
        // Returns the card data's current object for the leader's bag slot rather than the stored
        // reference. It returns null if the leader slot is empty or that bag slot no longer
        // exists.
        if(CardSlot.ContainsKey(LeaderTeamSlot) && PlayerInfomation.Instance.CardData.ContainsKey(CardSlot[LeaderTeamSlot].BagSlot))
        {
	      
            return PlayerInfomation.Instance.CardData[CardSlot[LeaderTeamSlot].BagSlot];
        }
        return _CardInfo;
    }

    /// <summary>
    /// 这张卡是否是主角
    /// </summary>
    /// <param name="pCardInfo"></param>
    /// <returns></returns>
    public bool IsLeaderCard(CardInfo pCardInfo)
    {
        // Compares only bag slots, so a card from another bag that shares a slot number also
        // matches.
        if(CardSlot.ContainsKey(LeaderTeamSlot) && CardSlot[LeaderTeamSlot].BagSlot==pCardInfo.BagSlot)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 这张队伍卡是否是主角
    /// </summary>
    /// <param name="pTeamSlot"></param>
    /// <returns></returns>
    public bool IsLeaderCard(int pTeamSlot)
    {
        return pTeamSlot == LeaderTeamSlot;
    }


    /// <summary>
    /// 队伍总战力
    /// </summary>
    public int TeamPower()
    {
        // Sum of each member card's Power; an empty team gives 0.
        int _TeamPower = 0;
        foreach (var item in CardSlot)
        {
            _TeamPower += item.Value.Power;
        }
        return _TeamPower;
    }
}

///竞技场中敌人的信息
public class PlayerInfo
{
    /// <summary>
    /// The send and receive values stay -1 unless a friend message fills them.
    /// </summary>
    public int sendValue = -1;
    public int recvValue = -1;

    public string Account = string.Empty;
    public string Nickname = string.Empty;
    public int Level = 0;

    public CardInfo LeadCard;

    public int PVPRank;
    public int PVPScore;
    public int WinRate;

    public long LastLogin;

    public long Cooldown;
    public string Clan = string.Empty;

    public Dictionary<int, CardInfo> Deck;

    public int LeaderSlot;

    public long sendTime;
    public long recvTime;
    public int totalSendEnergy;
    public int PortraitId;

    private long mExpeditionTime;

    #region 构造函数

    public PlayerInfo()
    { 
    
    }

    /// <summary>
    /// Each constructor fills only the fields its message carries; everything else keeps its
    /// default, such as a null LeadCard or Deck.
    /// </summary>
    public PlayerInfo(SPvPOpponentInfo pvpInfo)
    {
        Account = pvpInfo.account;
        Nickname = pvpInfo.nickname;
        PVPRank = pvpInfo.rank;
        WinRate = pvpInfo.pvpWinNum;
        Clan = pvpInfo.guildName;
        MakeDeck(pvpInfo.defBag);
        LeaderSlot = pvpInfo.defBag.leaderSlot;
        PortraitId = pvpInfo.portrait;
        Level = pvpInfo.level;
    }

    public PlayerInfo(SFriendInfo info)
    {
        Account = info.account;
        Nickname = info.nickname;
        Level = info.level;
        LastLogin = info.lastLoginTime;
        Clan = info.guildName;
        // A card ID of 0 leaves LeadCard null, which makes CanExpedition return false.
        if (info.cardInfo.cardinfo.ID != 0)
        {
            LeadCard = new CardInfo(info.cardInfo.cardinfo,GameEnum.BAG_CARD);
        }
        Cooldown = info.cardUsedTime;
        sendValue = info.sendValue;
        sendTime = info.sendTime;
        recvValue = info.recvValue;
        recvTime = info.recvTime;
        mExpeditionTime = info.expeditionUsedTime;
        totalSendEnergy = info.totalSendEnergy;
    }

    public PlayerInfo(SFriendApplyInfo info)
    {
        Account = info.account;
        Nickname = info.nickname;
        Level = info.level;
        Clan = info.guildName;
        if (info.cardInfo.cardinfo.ID != 0)
        {

            LeadCard = new CardInfo(info.cardInfo.cardinfo,GameEnum.BAG_CARD);
        }
        LastLogin = info.applyTime;
    }

    public PlayerInfo(SPvPLeaderBoardInfo info)
    {
        Nickname = info.nickname;
        PVPRank = info.rank;
        PVPScore = info.score;
    }

    public PlayerInfo(GuildApplicantInfo info)
    {
        Account = info.PlayerId.ToString();
        Nickname = info.PlayerName;
        Level = info.PlayerLv;
    }

    #endregion
    void InitDeck(SFriendApplyInfo info)
    {
        Deck=new Dictionary<int, CardInfo>();
    }

    /// <summary>
    /// Requires a lead card and a stored expedition time earlier than the current synced system
    /// time.
    /// </summary>
    public bool CanExpedition()
    {
        if (LeadCard == null)
        {
            return false;
        }
        if (mExpeditionTime < SyncTime.GetSystemTimeLong())
        {
            return true;
        }
        return false;
    }

    public void UpdateExpeditionTime(int pExpeditionTime)
    {
        mExpeditionTime = pExpeditionTime;
    }

    /// <summary>
    /// Reuses one dictionary across calls, clearing it first. Cards are keyed by their slot, and
    /// Dictionary.Add throws if two entries share a slot.
    /// </summary>
    public void MakeDeck(SBagInfo bagInfo)
    {
        if (Deck == null)
        {
            Deck = new Dictionary<int, CardInfo>();
        }
        Deck.Clear();
        foreach (var info in bagInfo.iteminfos)
        {
            CardInfo card = new CardInfo(info,GameEnum.BAG_CARD);

            Deck.Add(info.slot, card);
        }
    }

    /// <summary>
    /// Same rebuild as the SBagInfo overload, but reads the defence card array.
    /// </summary>
    public void MakeDeck(SDefCardArrayInfo DefCardArrayInfo)
    {   
        if (Deck == null)
        {
            Deck = new Dictionary<int, CardInfo>();
        }
        Deck.Clear();
        foreach (var info in DefCardArrayInfo.iteminfos)
        {
            CardInfo card = new CardInfo(info,GameEnum.BAG_CARD);
            Deck.Add(info.slot, card);
        }
    }

}//end class PlayerInfo

///公会中　自己的信息。
public class MyClanInfo
{
    public long ID;
    public string ClanName=string.Empty;
    public int ClanBadge;
    public int Level;
    public int MyJob;
    public int MaxCount=50;
    public uint Liveness;
    public int MyDedicate;
    public int Exp;
    public long DailyLiveness;
    public long SelfDailyLiveness;
	
    public int CurrentMapID;
    public GuildFurnaceInfo MyGuildFurnaceInfo;
    public mapIntInt FunctionUnlock = new mapIntInt();
    public long sendTime;
    public long recvTime;
    public int totalSendEnergy;
    public int MyDonateTime;
    public int sendValue = -1;
    public int recvValue = -1;
    public int DonateId = -1;

    /// <summary>
    /// Key::GuildMemberInfo::MemberId
    /// </summary>
    public Dictionary<long, GuildMemberInfo> MemberList = new Dictionary<long, GuildMemberInfo>();

    /// <summary>
    /// 申请者名单
    /// </summary>
    public Dictionary<long, PlayerInfo> ApplicantList = new Dictionary<long, PlayerInfo>();
    public Dictionary<int, GuildPveProgress> PVEProgress = new Dictionary<int, GuildPveProgress>(); //怪物历史数据
    /// <summary>
    /// Builds the guild with only the given member, and MyJob is fixed to 3 instead of being read
    /// from the member data.
    /// </summary>
    public MyClanInfo(GuildProperty info, GuildMemberInfo MemberData)
    { 
            ID=info.GuildId;
            ClanBadge=info.GuildBadge;
            ClanName=info.GuildName;
            Level=info.GuildLevel;
            CurrentMapID=info.GuildLastPveMapId;
            Liveness=info.GuildLiveness;
            DailyLiveness = info.DailyLiveness;
            MyJob=3;
            SelfDailyLiveness=MemberData.MemberDailyLiveness;
            MemberList.Add(MemberData.MemberId, MemberData);
            Exp=info.GuildExp;
            FunctionUnlock=info.GuildFunctionUnlock;
    }

    public MyClanInfo(GuildProperty info, vectorGuildMemberInfos MemberDataInfos)
    {
        ID=info.GuildId;
        ClanBadge=info.GuildBadge;
        ClanName=info.GuildName;
        Level=info.GuildLevel;
        CurrentMapID=info.GuildLastPveMapId;
        Liveness=info.GuildLiveness;
        DailyLiveness = info.DailyLiveness;
        Exp=info.GuildExp;
        FunctionUnlock=info.GuildFunctionUnlock;
        // MyJob, dedication, liveness and donation fields are taken from the entry matching the
        // current character ID; without a match they keep their defaults. A repeated MemberId
        // makes Dictionary.Add throw.
        foreach (var item in MemberDataInfos)
        {
            MemberList.Add(item.MemberId, item);
            if(item.MemberId==PlayerInfomation.Instance.CharacterID)
            {
                MyJob = item.MemberJob.Get();
                MyDedicate=(int)item.MemberDedicate;
                SelfDailyLiveness=item.MemberDailyLiveness;
                MyDonateTime=item.MemberDonateTime;
                DonateId = item.MemberDonateId;
            }
         }
    }

    /// <summary>
    /// Same as the two-argument constructor, then also stores the furnace info.
    /// </summary>
    public MyClanInfo(GuildProperty info, vectorGuildMemberInfos MemberDataInfos,GuildFurnaceInfo GuildFuranceInfo)
    {
        ID=info.GuildId;
        ClanBadge=info.GuildBadge;
        ClanName=info.GuildName;
        Level=info.GuildLevel;
        CurrentMapID=info.GuildLastPveMapId;
        Liveness=info.GuildLiveness;
        DailyLiveness = info.DailyLiveness;
        Exp=info.GuildExp;
        FunctionUnlock=info.GuildFunctionUnlock;
        foreach (var item in MemberDataInfos)
        {
            MemberList.Add(item.MemberId, item);
            if(item.MemberId==PlayerInfomation.Instance.CharacterID)
            {
                MyJob = item.MemberJob.Get();
                MyDedicate=(int)item.MemberDedicate;
                SelfDailyLiveness=item.MemberDailyLiveness;
                MyDonateTime=item.MemberDonateTime;
                DonateId = item.MemberDonateId;
            }
        }
        MyGuildFurnaceInfo = GuildFuranceInfo;
    }

    public void UpdateJob(EGuildJobType MemberJob)
    {
        MyJob = MemberJob.Get();
    }

    public void UpdateMemberDedicate(uint MemberDedicate)
    {
        MyDedicate = (int)MemberDedicate;
    }

    public void UpdateMemberLevel(uint MemberLv)
    {
       
    }

    /// <summary>
    /// Adds to the existing list without clearing it, so an applicant already present makes
    /// Dictionary.Add throw.
    /// </summary>
    public void SetApplicant(vectorGuildApplicantInfos applicantList)
    {
        foreach (GuildApplicantInfo info in applicantList)
        {
            ApplicantList.Add(info.PlayerId, new PlayerInfo(info));
        }
    }
}

/// <summary>
/// Chat history buffer that keeps only the most recent messages.
/// </summary>
public class ChatInfo
{
    public const int maxLimit = 50;

    public List<ChatMessage> messageList = new List<ChatMessage>();

    public ChatInfo()
    {
    
    }

    /// <summary>
    /// After adding the 51st message, the oldest at index 0 is dropped, so at most 50 remain.
    /// </summary>
    public void Add(ChatMessage msg)
    {
        messageList.Add(msg);
        if (messageList.Count > maxLimit)
        {
            messageList.RemoveAt(0);
        }
    }

    public void Reset()
    {
        messageList.Clear();
    }

}

public class ChatMessage
{
    public int type;
    public string sender =string.Empty;
    public int portrait;
    public string msg =string.Empty ;
    public string Receiver = string.Empty;
    public string timeStr =string.Empty;
    public int source ;
    public ChatMessage(EChatType chatType, SChatSenderInfo senderInfo, string chatMsg)
    {
        type = chatType.Get();
        sender = senderInfo.nickname;
        portrait = senderInfo.portrait;
        msg = chatMsg;

        // Boss system messages carry JSON: p2 is parsed as a card ID to look up its name (empty if
        // unknown), and p1 and that name fill the localized template. int.Parse throws if p2 is
        // not numeric.
        if (chatType.Get() == EChatType.BossSystem)
        {
            JSONObject json = JSONConvert.DeserializeObject(chatMsg);
            string name = string.Empty;
            int cid = int.Parse(json["p2"].ToString());
            if (DataManager.Instance.CardData.ContainsKey(cid))
            {
                name = DataManager.Instance.CardData[cid].Name;
            }
            msg = string.Format(StringLoc.Loc("eChatType_BossSystem1"), json["p1"].ToString(), name);
        }
        // Stamped with the local clock as HH:MM:SS when the message object is built, not when it
        // was sent.
        timeStr = string.Format("{0:00}:{1:00}:{2:00}", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
    }

    /// <summary>
    /// Outgoing private message; sender stays empty, so ShowText shows the bare text.
    /// </summary>
    public ChatMessage(string ReceiverName,string chatMsg,int chatSource=0)
    {
        type = EChatType.PrivateChat;
        Receiver = ReceiverName;
        msg = chatMsg;
        timeStr = string.Format("{0:00}:{1:00}:{2:00}", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        source = chatSource;
    }

    public string ShowText
    {
        get
        {
            if (sender == string.Empty)
            {
	            return msg;
            }
            return string.Format("[ {0} ]: {1}",sender,msg);
        }
    }

    public UnityEngine.Color ShowColor
    {
        get
        {
            // Guild and boss system messages share green, and any unlisted type shows white.
            switch(type)
            {
                case EChatType.NormalChat:
                    return Color.white;
                case EChatType.GuildChat:
                    return Color.green;
                case EChatType.PrivateChat:
                    return new Color(0.84313726f, 0f, 0.84313726f);
                case EChatType.WorldChat:
                    return Color.yellow;
                case EChatType.BossSystem:
                    return Color.green;
                default:
                    return Color.white;
            }
        }
    }
}

public static class EServerErrorTypeLoc
{
    /// <summary>
    /// A lookup result equal to the key is treated as having no translation. In that case the
    /// default error template is filled with the numeric error code.
    /// </summary>
    public static string GetLocalizedString(this EServerErrorType err)
    {
        string errorString = StringLoc.Loc(err.GetString());
		//如果取不到
		if(errorString == err.GetString())
			errorString = string.Format(StringLoc.Loc("fDefaultError"), err.Get());
        return errorString;
    }
}

public static class StringLoc
{
    public static string Loc(this string str)
    {
        // Extension so any key string can be passed directly to the shared Localization instance.
        return Localization.instance.Get(str);
    }
}

public static class CardDataExt
{
    // 1星-5星是普通卡牌，6星-7星是进化卡牌
    //Bundle_9：卡牌图标（头图，用于PVP和好友），Bundle_91：卡牌进化图标（头图，用于PVP和好友）
    public static string GetIconBundleName(this CardData data)
    {
        // Rarity at or below 5 uses the "_9" suffix, so rarity 3 gives BundleName + "_9" and
        // rarity 6 gives BundleName + "_91".
        if (data.Rarity <= 5)
        {
            return data.BundleName + "_9";
        }
        else
        {
            return data.BundleName + "_91";
        }
    }
}

class WebCommunication : MonoBehaviour
{
    private string m_keytoken;
    private string m_IP;
    private string m_Port;
    private string m_userID;

    public void Start()
    {
        // On Unity's Start, Application.ExternalCall asks the hosting page to run the named
        // JavaScript function, with no arguments.
        Application.ExternalCall("RequestFacebookProfile");
    }
}

/// <summary>
/// Contract that concrete handlers implement for login, server choice, logout, reconnect, charging,
/// sharing and message posting.
/// </summary>
public abstract class ChargeHandler
{
    public abstract string DefaultNickName { get;  }

    public abstract bool ShowLogin { get; }
    public abstract string CurrencyName { get; }
    

    public abstract string LoginURL { get; }

    public abstract void Init();

    public abstract void SelectServer(int id);

    

	public abstract void Login();

    public abstract void LoginServer();

    public abstract void LogOut();

    public abstract void Charge(int id);
	 
	public abstract void ShowCharge(bool show);

    public abstract void ReConnect();

    //facebook,google+ share
    public abstract void ShowCommunity();

    public abstract void UpgradeGuest();


    public abstract void WebMessage(string msg);

    /// <summary>
    /// Takes a message type plus any number of arguments, whose meaning is left to the implementing
    /// handler.
    /// </summary>
    public abstract void PostMessage(string type, params object[] par);
    public abstract void InitPost();

}
