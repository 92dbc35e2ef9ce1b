/*
 * Static helpers over the player's card collection, item bag and game data tables: they filter and
 * count cards in PlayerInfomation.Instance.CardData, look up rows in DataManager.Instance, and map
 * numeric codes to sprite names or localized text through StringLoc.Loc. The battle and team
 * requests first write map or destination values into shared singletons, show the wait panel and
 * then send protocol messages through CS_Main.Instance.g_commModule. The PvE and Lost Island
 * requests also save the team locally after sending. Most comparers return 1 when the first card's
 * key is smaller, so List.Sort with them puts larger values first. The class has no state of its
 * own, so every result depends on the singletons' current contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CardTool
{
    public static void SavePreBattleDeck(List<CardInfo> _CardList)
    {
        // The deck is cleared first, so an empty list leaves it empty. Only non-null cards whose
        // BagID is BAG_CARD are copied, in list order.
        PlayerInfomation.Instance.PreBattleDeck.Clear();

        for (int i = 0; i < _CardList.Count; i++)
        { 
            CardInfo Info = _CardList[i];
            if (Info == null)
            {
                continue;
            }
            if (Info.BagID == GameEnum.BAG_CARD)
            {
                PlayerInfomation.Instance.PreBattleDeck.Add(Info); 
            }
        }
    }

    public static CardInfo FindCardAfterInfo(int _Slot)
    {
        // The dictionary is keyed by bag slot, not card ID, so this returns the card stored in
        // slot _Slot, or null when that slot is empty.
        if (PlayerInfomation.Instance.CardData.ContainsKey(_Slot))
        {
            return PlayerInfomation.Instance.CardData[_Slot];
        }

        return null;
    }


    public static void RequestPVEBattle(int _SelectMapID, DeckInfo _Info)
    {
        // Both MapID and LastTmpMapID are set before the request goes out. The Lost Island path
        // below sets only MapID.
        PlayerInfomation.Instance.MapID = _SelectMapID;
        PlayerInfomation.Instance.LastTmpMapID = _SelectMapID;
        vectorPvPAttackCard Card = Request_BattleCard(_Info);
        SMemberCard memberCard = Request_BattleSmBerCard(_Info);
        PanelManagerCtrl.ShowWait();
        // The wait panel is shown before the send, and the team is saved locally with
        // CBattleTeam(0) right after it.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CreateMissionGame(_SelectMapID, memberCard, Card));

        LocalSaveInfoTool.SaveTeamBattle(_Info, new CBattleTeam(0));
    }

    private static vectorPvPAttackCard Request_BattleCard(DeckInfo _Info)
    {
        vectorPvPAttackCard Card = new vectorPvPAttackCard();
        // EmployCard is overwritten when a guild-employ card is met, but it never reaches the
        // returned vector.
        CardInfo EmployCard = new CardInfo();
        foreach (KeyValuePair<int, CardInfo> KV in _Info.CardSlot)
        {
            CardInfo Info = KV.Value;
            // Fragments and BAG_GuildEmplpy cards are left out, so the vector can hold fewer
            // entries than CardSlot. Each remaining card is sent by its BagSlot, with the bag ID
            // forced to BAG_CARD.
            if (Info.IsFragment)
            {
                continue;
            }
            if (Info.BagID == GameEnum.BAG_GuildEmplpy)
            {
                EmployCard = Info;
                continue;
            }

            SPvPAttackCard Atk = new SPvPAttackCard();
            Atk.slot = (uint)Info.BagSlot;
            Atk.bagID = (byte)GameEnum.BAG_CARD;
            Card.Add(Atk);
        }
        return Card;
    }

    private static SMemberCard Request_BattleSmBerCard(DeckInfo _Info)
    {
        // _Info is not read. The member card always carries player 0 and slot 0.
        SMemberCard memberCard = new SMemberCard();
        memberCard.playerID = 0;
        memberCard.slotID = 0;
        return memberCard;
    }

    public static void Request_LostIslandBattle(int _SelectMapID, DeckInfo _Info)
    {
        PlayerInfomation.Instance.MapID = _SelectMapID;
        vectorPvPAttackCard Card = Request_BattleCard(_Info);
        SMemberCard memberCard = Request_BattleSmBerCard(_Info);
        PanelManagerCtrl.ShowWait();
        // The attack cards are sent first and the start message second, over the same channel. The
        // team is then saved with CBattleTeam(2) instead of the PvE value 0.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SetIslandAttackCard(Card,memberCard));
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.StartIslandGame());


        LocalSaveInfoTool.SaveTeamBattle(_Info, new CBattleTeam(2));
    
    }

    public static void Request_CardAdvance(EvoloveStoneData _EvolveStone, vectorInt slotlist, int _CardBagSlot)
    {
        // The level gate runs only when a stone is given. With a null _EvolveStone the request
        // goes straight to the server.
        if ((_EvolveStone != null) && (_EvolveStone.NeedLevel > PlayerInfomation.Instance.Level))
        {
            PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("UI_LimitLevel_Card"),_EvolveStone.NeedLevel),null);
            return;
        }

        // -1 cast to uint becomes 4294967295 (uint.MaxValue), which is the value sent as the item
        // slot.
        int iItem_slot = -1;

        // slotlist must hold at least one entry, because index 0 is read here.
        int iEquip_slot = (int)slotlist[0];
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.EvolveCard((uint)_CardBagSlot, (uint)iItem_slot, slotlist));
    }


    public static int GetCardMergeId(int _ID)
    {
        // When the item table has no row for _ID, the ID is returned unchanged, so callers get a
        // usable ID in either case.
        if (DataManager.Instance.ItemData.ContainsKey(_ID))
        {
            return DataManager.Instance.ItemData[_ID].MergeId;
        }

        return _ID;
    }



    public static void GetBagExpCanAddExp()
    {
        int Exp = 0;
        // Sums IntParam × Count over bag items whose table data has ItemType 22. For example,
        // stacks of 100×3 and 500×2 give 1300. The total is written to PlayerInfoDataTool.AllExp
        // rather than returned.
        foreach (KeyValuePair<int, UseItemInfo> KV in PlayerInfomation.Instance.ItemBagData)
        {
            if (KV.Value.Data.ItemType == 22)
            {
                Exp += KV.Value.IntParam * KV.Value.Count;
            }
        }
        PlayerInfoDataTool.AllExp = Exp;
    }

    public static System.Collections.Generic.List<CardInfo> GetDemons()
    {
        // The values are copied into a new list, so filtering does not touch CardData. Only
        // non-fragment cards whose ID is marked IsAppear in CardSubData are kept.
        List<CardInfo> datas = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        datas = datas.FindAll(
            delegate(CardInfo x) { return RetainTypeCard(x); }
        );

        return datas;
    }

    public static System.Collections.Generic.List<CardInfo> GetDemonsSplit()
    {
        // Keeps only fragment entries from a copy of CardData.
        List<CardInfo> datas = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        datas = datas.FindAll(
            delegate(CardInfo x) { return RetainTypeCardSplit(x); }
        );

        return datas;
    }

    public static System.Collections.Generic.List<UseItemInfo> GetExpCard()
    {
        // Returns the bag entries whose ItemType is 22, in the bag dictionary's enumeration order.
        List<UseItemInfo> datas = new List<UseItemInfo>(PlayerInfomation.Instance.ItemBagData.Values);
        datas = datas.FindAll(
            delegate(UseItemInfo x) { return RetainTypeExpCard(x, 22); }
        );

        return datas;
    }

    /// <summary>
    /// 所有角色经验卡
    /// </summary>
    public static Dictionary<int, int> AllExpInfo()
    {
        Dictionary<int, int> _Dictionary = new Dictionary<int, int>();
        // Every item definition of type 22 gets a key in the result, whether or not the player
        // owns it.
        List<UseItemData> datas = new List<UseItemData>(DataManager.Instance.ItemData.Values);
        datas = datas.FindAll(
        delegate(UseItemData x) { return RetainTypeExpData(x, 22); }
        );

        Dictionary<int, int> UseItemInfoDict = new Dictionary<int, int>();

        foreach (KeyValuePair<int, UseItemInfo> KV in PlayerInfomation.Instance.ItemBagData)
        {
            int Slot = KV.Key;
            UseItemInfo Info = KV.Value;
            // Maps item ID to bag slot. If two bag entries share an ID, the slot enumerated last
            // wins.
            if (Info.ItemType == 22)
            {
                UseItemInfoDict[Info.ID] = Slot;
            }
        }

        for (int i = 0; i < datas.Count; i++)
        {
            int UseItemID = datas[i].Id;
            if (UseItemInfoDict.ContainsKey(UseItemID))
            {
                _Dictionary.Add(UseItemID, UseItemInfoDict[UseItemID]);
            }
            else
            {
                // -1 marks a type-22 item that the player holds no stack of.
                _Dictionary.Add(UseItemID, -1);
            }
        }

        return _Dictionary;
    }


    public static List<UseItemData> GetAllExpData()
    {
        // Same type-22 filter as AllExpInfo, but returns the table rows themselves.
        List<UseItemData> datas2 = new List<UseItemData>(DataManager.Instance.ItemData.Values);
        datas2 = datas2.FindAll(
        delegate(UseItemData x) { return RetainTypeExpData(x, 22); }
        );
        return datas2;
    }


    private static bool RetainTypeExpData(UseItemData _Data, int _Type)
    {
        if (_Data.ItemType == _Type)
        {
            return true;
        }

        return false;
    }

    private static bool RetainTypeExpCard(UseItemInfo obj, int _Type)
    {
        if (obj.ItemType == _Type)
        {
            return true;
        }

        return false;
    }
    private static bool RetainTypeCard(CardInfo _Info)
    {
        // A card is kept only when it is not a fragment and CardSubData marks its ID as appearing.
        // Cards with no CardSubData row are dropped.
        if ((!_Info.IsFragment) && IsAppear(_Info.ID) )
        {
            return true;
        }
        return false;
    }

    private static bool RetainTypeCardSplit(CardInfo _Info)
    {
        if (_Info.IsFragment)
        {
            return true;
        }

        return false;
    }

    public static bool IsAppear(int _ID)
    {
        // An ID missing from CardSubData counts as not appearing.
        if (DataManager.Instance.CardSubData.ContainsKey(_ID) && DataManager.Instance.CardSubData[_ID].IsAppear)
        {
            return true;
        }
        return false;
    }

    public static bool IsDeckEmpty(DeckInfo _Info)
    {
        return (_Info.CardSlot.Count == 0);
    }

    public static bool IsDeckFull(DeckInfo _Info)
    {
        // Full means exactly TeamMaxNum occupied slots.
        return (_Info.CardSlot.Count == GameEnum.TeamMaxNum);
    }

    public static CardInfo GetSomeIDItemInfo(int _ID)
    {
        // Returns the first card with a matching ID in dictionary enumeration order, or null when
        // none matches.
        foreach (KeyValuePair<int, CardInfo> KV in PlayerInfomation.Instance.CardData)
        {
            CardInfo Info = KV.Value;
            if (Info.ID == _ID)
            {
                return Info;
            }
        }
        return null;
    }
    public static bool IsFragment(int _ID)
    {
        // True only for items present in the item table with ItemType 16.
        if (!DataManager.Instance.ItemData.ContainsKey(_ID))
        {
            return false;
        }
        UseItemData Data = DataManager.Instance.ItemData[_ID];
        if (Data.ItemType == 16)
        {
            return true;
        }
        return false;
    }



    public static int GetCardFragmentNum(int _ID)
    {
        int Num = 0;
        foreach (KeyValuePair<int, CardInfo> KV in PlayerInfomation.Instance.CardData)
        {
            CardInfo Info = KV.Value;
            // Matches on DataID rather than ID, and stops at the first matching fragment stack, so
            // only that one stack's Count is returned.
            if ((_ID == Info.DataID) && Info.IsFragment)
            {
                Num += Info.Count;
                break;
            }
        }
        return Num;
    }

    /// <summary>
    /// 攻击距离
    /// </summary>
    /// <param name="_CardData"></param>
    /// <returns></returns>
    public static int CheckAttackRange(CardData _CardData)
    {
        // Maps the raw range into three bands: 701 or more gives 3, 501–700 gives 2, anything
        // lower gives 1. For example, 650 gives 2 and 500 gives 1.
        if (_CardData.AttackRange >= 701)
        {
            return 3;
        }
        else if (_CardData.AttackRange >= 501)
        {
            return 2;
        }
        return 1;
    }



    public static void linktoCardArray(DeckInfo pDeckInfo)
    {
        int iTheBagID = GameEnum.BAG_CARD;
        int iDstBagID = pDeckInfo.ID;
        vectorInt Slots = new vectorInt();
        vectorInt DstSlots = new vectorInt();
        // Builds TeamMaxNum parallel pairs: a source bag slot, or -1 for an empty position, with
        // destination position i. With five positions and cards only at 0 and 2, Slots is [s0, -1,
        // s2, -1, -1] and DstSlots is [0, 1, 2, 3, 4].
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            DstSlots.Add(i);
            if (pDeckInfo.GetCard(i) != null)
            {
                Slots.Add(pDeckInfo.GetCard(i).BagSlot);
            }
            else
            {
                Slots.Add(-1);
            }
        }

        // The destination bag ID is stored in TempData.GlobalDatas under this key before the
        // message is sent.
        TempData.GlobalDatas.AddData("linktoCardArray_DstbagID", iDstBagID);
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.linktoCardArray((uint)iTheBagID, Slots, (byte)iDstBagID, DstSlots, 0));
    }






    //卡牌位置
    public static int CardSlot(int _ID)
    {
        // Linear search by card ID that returns the bag slot of the first match, or -1.
        foreach (KeyValuePair<int, CardInfo> KV in PlayerInfomation.Instance.CardData)
        {
            CardInfo Info = KV.Value;
            if (Info.ID == _ID)
            {
                return Info.BagSlot;
            }
        }
        return -1;
    }



    public static List<CardInfo> ExpCardList()
    {
        List<CardInfo> list = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);

        List<CardInfo> BaseListInfo = new List<CardInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            CardInfo Info = list[i];
            // Collects cards whose ID is one of these three fixed values.
            if (Info.ID == 4001100 || Info.ID == 4002100 || Info.ID == 4003100)
            {
                BaseListInfo.Add(Info);
            }
        }
        return BaseListInfo;
    }

    public static int CardSort(CardInfo _A, CardInfo _B)
    {
        // Orders by Power descending, then Level descending. Equal Power and Level return 0.
        if (_A.Power < _B.Power)
        {
            return 1;
        }
        else if (_A.Power > _B.Power)
        {
            return -1;
        }

        if (_A.Level < _B.Level)
        {
            return 1;
        }
        else if (_A.Level > _B.Level)
        {
            return -1;
        }

        return 0;
    }

    public static int CardSortID(CardInfo _A, CardInfo _B)
    {
        // Orders by DataID descending.
        if (_A.DataID < _B.DataID)
        {
            return 1;
        }
        else if (_A.DataID > _B.DataID)
        {
            return -1;
        }


        return 0;
    }

    public static int SortNum(CardInfo _A, CardInfo _B)
    {
        // Orders by the share of the fragment target reached, highest first. For example, 30/60 =
        // 0.5 sorts ahead of 10/40 = 0.25. Power descending breaks ties.
        float NumA=(float)_A.Count/(float)_A.FragmentMax;
        float NumB = (float)_B.Count / (float)_B.FragmentMax;

     
        if (NumA < NumB)
        {
            return 1;
        }
        else if (NumA > NumB)
        {
            return -1;
        }


        if (_A.Power < _B.Power)
        {
            return 1;
        }
        else if (_A.Power > _B.Power)
        {
            return -1;
        }

        return 0;
    }

    public static int SortDemonsNotYetCapturedData(CardData _A, CardData _B)
    {
        // Unlike most comparers here, this one orders ascending by Type.
        if (_A.Type>_B.Type)
        {

            return 1;
        }
        else if (_A.Type<_B.Type)
        {

            return -1;
        }
        return 0;
    }

    public static int CardSortPowerStartLevel(CardInfo _A, CardInfo _B)
    {
        // Power descending only, with no secondary key.
        if (_A.Power < _B.Power)
        {
            return 1;
        }
        else if (_A.Power > _B.Power)
        {
            return -1;
        }

        return 0;
    }

    public static int CardSortAttackRange(CardInfo _A, CardInfo _B)
    {
        // Ascending by AttackRangeReal.
        if (_A.AttackRangeReal>_B.AttackRangeReal)
        {

            return 1;
        }
        else if (_A.AttackRangeReal<_B.AttackRangeReal)
        {
                
            return -1;
        }
        return 0;
    }

    public static void InitElement(int _CardType, NGUISprite pSprite)
    {
        pSprite.spriteName = CardTool.GetCardType_SmallIcon(_CardType);
        // Resizes the sprite to its image's native pixel size after the sprite name changes.
        pSprite.MakePixelPerfect();
    }

    public static void InitCardType(int _CardType, NGUISprite pSprite)
    {
    }

    public static string GetCardType_SmallIcon(int _Type)
    {
        // Type 0 and 2 get their own sprite names. Type 1 and any unlisted type fall back to
        // "zhili".
        string Icon = "zhili";
        if (_Type == 1)
        {
            Icon = "zhili";
        }
        else if (_Type == 0)
        {
            Icon = "liliang";
        }
        else if (_Type == 2)
        {
            Icon = "minjie";
        }
        return Icon;
    }

    public static int BagCanEvolve()
    {
        int Num = 0;
        foreach (KeyValuePair<int, CardInfo> Kv in PlayerInfomation.Instance.CardData)
        {
            CardInfo Info = Kv.Value;
            if (CardTool.SingleCanEvolve(Info))
            {
                Num++;
            }
        }
        return Num;
    }

    public static bool SingleCanEvolve(CardInfo _Info)
    {
        if (_Info.CanEvolve || CardOfEquipmentCanEvolve(_Info))
        {
            return true;
        }
        return false;
    }

    public static bool CardOfEquipmentCanEvolve(CardInfo _Info)
    {
        bool Result = false;
        // Stops at the first equipment piece that can evolve. A card with no equipment returns
        // false.
        foreach (KeyValuePair<int, EquipmentInfo> KV in _Info.Equipments)
        {
            EquipmentInfo Info = KV.Value;
            if (Info.CanEvolve)
            {
                Result = true;
                break;
            }
        }
        return Result;
    }

    public static bool CardOfEquipmentCanEvolveOfLevel(CardInfo _Info)
    {
        bool Result = false;
        foreach (KeyValuePair<int, EquipmentInfo> KV in _Info.Equipments)
        {
            EquipmentInfo Info = KV.Value;
            // Same scan as CardOfEquipmentCanEvolve, but equipment that can level up also counts.
            if (Info.CanEvolve || Info.CanLevel)
            {
                Result = true;
                break;
            }
        }
        return Result;
    }


    public static int CardUpgradeStarNeedShardNum(CardInfo _Info)
    {
        int Num = 0;

        int Star = _Info.Star;
        // A star value with no CardStarData row needs 0 shards.
        if (!DataManager.Instance.CardStarData.ContainsKey(Star))
        {
            return Num;
        }
        Num = DataManager.Instance.CardStarData[Star].NeedShard;
        return Num;
    }

    public static float CardUpgradeStarPowerUp(CardInfo _Info)
    {
        float powerUp = 0;

        int Star = _Info.Star;
        // The multiplier never drops below 1: a missing row or a PowerUp below 1 gives 1. For
        // example, 0.8 becomes 1 and 1.2 stays 1.2.
        if (!DataManager.Instance.CardStarData.ContainsKey(Star))
        {
            return 1;
        }
        powerUp = DataManager.Instance.CardStarData[Star].PowerUp;
        if (powerUp < 1)
        {
            return 1;
        }
        return powerUp;
    }


    public static bool CanCardSkillUpgrade(CardInfo _Info, int _SkillID, int _MyCost, int _SkillPoint)
    {
        // Checks run in this order: skill points, then fragment status, then that the skill ID
        // exists, then that the card owns the skill's base ID. After that, the skill level must be
        // below the card level, and finally _MyCost must cover the card's SkillCost.
        if (_SkillPoint <= 0 || _Info.IsFragment)
        {
            return false;
        }

        if (!IsVaildSkillID(_SkillID))
        {
            return false;
        }
     
        int _BaseSkillID = SkillBaseID(_SkillID);
        if (!_Info.Skill.ContainsKey(_BaseSkillID))
        {
            return false;
        }
        if (!DataManager.Instance.SkillData.ContainsKey(_SkillID))
        {
            return false;
        }

        SkillData Data = DataManager.Instance.SkillData[_SkillID];
        // A skill whose level equals the card's level cannot be raised. It must be strictly lower.
        if (Data.Level >= _Info.Level)
        {
            return false;
        }


        if (_MyCost < _Info.SkillCost(_SkillID))
        {
            return false;
        }

        return true;
    }

    public static int CardNextSkillID(CardInfo _Info, int _SkillID)
    {
        if (!IsVaildSkillID(_SkillID))
        {
            return -2;
        }

        // The next level is taken to be _SkillID + 1. It is valid only if the base ID stays the
        // same and the table has that ID. For example, 1005003 gives 1005004, while 1005999 + 1 =
        // 1006000 changes the base and returns -2.
        int _BaseSkillID = SkillBaseID(_SkillID);
        int _BaseSkillID2 = SkillBaseID(_SkillID + 1);

        if (_BaseSkillID2 != _BaseSkillID)
        {
            return -2;
        }

        if (!IsVaildSkillID(_SkillID + 1))
        {
            return -2;
        }

        return _SkillID + 1;
    }

    public static bool IsVaildSkillID(int _SkillID)
    {
        if (!DataManager.Instance.SkillData.ContainsKey(_SkillID))
        {
            return false;
        }
        return true;
    }


    public static bool IsMaxSkillLevel(CardInfo _Info, int _SkillID)
    {
        // An unknown skill ID reports false, not max.
        if (!DataManager.Instance.SkillData.ContainsKey(_SkillID))
        {
            return false;
        }

        SkillData Data = DataManager.Instance.SkillData[_SkillID];

        // Counts as max when the skill level is above the card level, or has reached
        // GameEnum.MaxSkillLevel.
        if (Data.Level > _Info.Level)
        {
            return true;
        }

        if (Data.Level >= GameEnum.MaxSkillLevel)
        {
            return true;
        }
        return false;
    }

    public static int SkillUpgradeCost(CardInfo _Info, int _SkillID)
    {
        // Returns 0 for an unknown skill ID. Otherwise the cost comes from the card's SkillCost.
        if (!DataManager.Instance.SkillData.ContainsKey(_SkillID))
        {
            return 0;
        }
        int _BaseSkillID = SkillBaseID(_SkillID);
        SkillData Data = DataManager.Instance.SkillData[_SkillID];
        return _Info.SkillCost(_SkillID);
    }

    public static int SkillBaseID(int _SkillID)
    {
        // Integer division drops the last three digits. For example, 1005003 gives 1005.
        return _SkillID / 1000;
    }

    public static int GetDevilID(int _MineLevel, int _MineType)
    {
        int _DevilID = 0;
        // _MineType chooses the row and _MineLevel indexes into three entries, so _MineLevel must
        // be 0–2. Any other mine type leaves the result at 0.
        switch (_MineType)
        {
            case 0:
                int[] Hps = { 20001, 20006, 20011 }; _DevilID = Hps[_MineLevel];
                break;
            case 1:
                int[] atks = { 20002, 20007, 20012 }; _DevilID = atks[_MineLevel];
                break;
            case 2:
                int[] defs = { 20003, 20008, 20013 }; _DevilID = defs[_MineLevel];
                break;
            case 3:
                int[] matks = { 20004, 20009, 20014 }; _DevilID = matks[_MineLevel];
                break;
            case 4:
                int[] mdefs = { 20005, 20010, 20015 }; _DevilID = mdefs[_MineLevel];
                break;
        }

        return _DevilID;
    }



    public static int GetDevillBloodID(int _SItemAttribID, int _Level)
    {
        // Returns 20001 whatever the arguments.
        return 20001;
    }


    //[]有图标的
    public static string InItIcon(MineHoleSimpleInfo _Info)
    {
        // The displayed level is the stored level plus one. A type-1 mine at level 1 gives
        // "[atk2]". An unlisted type yields just "[2]".
        int lv = _Info.mineLevel.Get() + 1;
        string icon = string.Empty;
        if (_Info.mineProduceType.Get() == 1)
        {
            icon = "atk";
        }
        else if (_Info.mineProduceType.Get() == 2)
        {
            icon = "def";
        }
        else if (_Info.mineProduceType.Get() == 0)
        {
            icon = "hp";
        }
        else if (_Info.mineProduceType.Get() == 3)
        {
            icon = "matk";
        }
        else if (_Info.mineProduceType.Get() == 4)
        {
            icon = "mdef";
        }
        return "[" + icon + string.Empty + lv + "]";
    }



    //[]有图标的
    public static string MineResourcesIcon(int lv, int mineType)
    {
        // Same mapping as InItIcon, but from raw arguments. Level 0 with type 4 gives "[mdef1]".
        int _lv = lv + 1;
        string icon = string.Empty;

        if (mineType == 1)
        {
            icon = "atk";
        }
        else if (mineType == 2)
        {
            icon = "def";
        }
        else if (mineType == 0)
        {
            icon = "hp";
        }
        else if (mineType == 3)
        {
            icon = "matk";
        }
        else if (mineType == 4)
        {
            icon = "mdef";
        }
        return "[" + icon + string.Empty + _lv + "]";
    }


    public static string MineTitleResourcesIcon(int lv, int mineType)
    {
        // Upper-case names without brackets. For example, level 2 with type 0 gives "HP3".
        int _lv = lv + 1;
        string icon = string.Empty;

        if (mineType == 1)
        {
            icon = "ATK";
        }
        else if (mineType == 2)
        {
            icon = "DEF";
        }
        else if (mineType == 0)
        {
            icon = "HP";
        }
        else if (mineType == 3)
        {
            icon = "MATK";
        }
        else if (mineType == 4)
        {
            icon = "MDEF";
        }
        return icon + string.Empty + _lv;
    }

    public static string MineResourcesType(int type)
    {
        // Display names with no level. Unlisted types give an empty string.
        string icon = string.Empty;

        if (type == 1)
        {
            icon = "ATK";
        }
        else if (type == 2)
        {
            icon = "DEF";
        }
        else if (type == 0)
        {
            icon = "HP";
        }
        else if (type == 3)
        {
            icon = "Magic ATK";
        }
        else if (type == 4)
        {
            icon = "ALL DEF";
        }

        return icon;
    }

    public static int CardRealID(CardInfo _ID)
    {
        // Drops the last three digits, then keeps the last four of what remains. For example,
        // 12345678 → 12345 → 2345.
        int ID = _ID.DataID / 1000;

        return ID % 10000;
    }

    public static int CardRealID(CardData _ID)
    {
        int ID = _ID.Id / 1000;

        return ID % 10000;
    }

    public static int CardRealTypeID(int _ID)
    {
        // IDs missing from CardData give 0. Otherwise the leading digits above the sixth are
        // returned. For example, 12345678 → 12345 → 12.
        if (!DataManager.Instance.CardData.ContainsKey(_ID))
        {
            return 0;
        }

        int ID = _ID / 1000;

        return ID / 1000;
    }


    public static Dictionary<int, List<int>> GetAllNormalCard()
    {
        Dictionary<int, List<int>> m_Datas = new Dictionary<int, List<int>>();
        foreach (KeyValuePair<int, List<int>> kv in DataManager.Instance.CardBigIDData)
        {
            // Skips empty groups, then keeps a group only if its first ID is appearing and has
            // real type ID 1.
            if (kv.Value.Count <= 0)
            {
                continue;
            }

            if ((!IsAppear(kv.Value[0])) || CardRealTypeID(kv.Value[0]) != 1)
            {
                continue;
            }
            m_Datas.Add(kv.Key, kv.Value);
        }

        return m_Datas;
    }

    public static int TeamPower(vectorItemInfos _cardVec)
    {
        int Power = 0;
        for (int i = 0; i < _cardVec.Count; i++)
        {
            // Each entry is wrapped in a new CardInfo as a BAG_CARD card, and its Power is summed.
            SItemInfo Item = (SItemInfo)_cardVec[i];
            CardInfo Info = new CardInfo(Item, GameEnum.BAG_CARD);
            Power += Info.Power;
        }
        return Power;
    }

    public static int TeamPower_LostIsland(vectorItemInfos _cardVec)
    {
        int Power = 0;
        for (int i = 0; i < _cardVec.Count; i++)
        {
            SItemInfo Item = (SItemInfo)_cardVec[i];
            CardInfo Info = new CardInfo(Item, GameEnum.BAG_CARD);
            // Same sum as TeamPower, but cards that are not LostIslandValid add nothing.
            if (Info.LostIslandValid)
            {
                Power += Info.Power;
            }
        }
        return Power;
    }

    public static int CardNumInBag(int pID)
    {
        int Num = 0;
        foreach (KeyValuePair<int, CardInfo> KV in PlayerInfomation.Instance.CardData)
        {
            CardInfo Info = KV.Value;
            // Matches on ID. A fragment stack adds its Count, and a whole card adds 1. For
            // example, a 12-piece stack plus two cards gives 14.
            if ((pID == Info.ID) && Info.IsFragment)
            {
                Num += Info.Count;
                continue;
            }
            else if ((pID == Info.ID) && !Info.IsFragment)
            {
                Num++;
                continue;
            }
        }
        return Num;
    }

    public static CardInfo GetNewCardInfo(CardInfo _Info)
    {
        // Returns the current entry in CardData for the same bag slot, so a held copy can be
        // refreshed. If the slot is gone, it logs an error and returns the argument unchanged.
        if (PlayerInfomation.Instance.CardData.ContainsKey(_Info.BagSlot))
        {
            return PlayerInfomation.Instance.CardData[_Info.BagSlot];
        }

        UnityEngine.Debug.LogError("Can not find CardInfo ID_"+_Info.ID+"_Slot:"+_Info.BagSlot);
        return _Info;
    }

    public static EquipmentInfo GetNewCardEquipmentInfo(EquipmentInfo _EquipmentInfo, CardInfo _CardInfo)
    {
        // Looks up the same equipment type on the current card in that slot. Returns null if
        // either the card or the equipment is missing.
        if (PlayerInfomation.Instance.CardData.ContainsKey(_CardInfo.BagSlot))
        {
            CardInfo NewCardInfo = PlayerInfomation.Instance.CardData[_CardInfo.BagSlot];
            if (NewCardInfo.Equipments.ContainsKey(_EquipmentInfo.Data.EquipType))
            {
                return NewCardInfo.Equipments[_EquipmentInfo.Data.EquipType];
            }
        }

        return null;
    }

    public static string GetTDSString(CardInfo m_Info)
    {
        // Orientations 0, 1 and 2 get their own text. Any other value falls back to the front
        // label.
        if (m_Info.Orientation == 0)
        {
            return StringLoc.Loc("UI_Front");
        }
        else if (m_Info.Orientation == 1)
        {
            return StringLoc.Loc("UI_Middle");
        }
        else if (m_Info.Orientation == 2)
        {
            return StringLoc.Loc("UI_Back");
        }
        return StringLoc.Loc("UI_Front");
    }
    public static string GetTypeString(CardInfo m_Info)
    {
       
        // Types 0–4 each have a key. Other types fall back to the type-0 text.
        if (m_Info.Data.Type == 0)
        {
            return StringLoc.Loc("tElementTxt00");
        }
        else if (m_Info.Data.Type == 1)
        {
            return StringLoc.Loc("tElementTxt01");
        }
        else if (m_Info.Data.Type == 2)
        {
            return StringLoc.Loc("tElementTxt02");
        }
        else if (m_Info.Data.Type == 3)
        {
            return StringLoc.Loc("tElementTxt03");
        }
        else if (m_Info.Data.Type == 4)
        {
            return StringLoc.Loc("tElementTxt04");
        }

        return StringLoc.Loc("tElementTxt00");
    }
    public static string GetTypeStringDes(CardInfo m_Info)
    {
        // Unlike GetTypeString, an unlisted type gives an empty string here.
        if (m_Info.Data.Type == 0)
        {
            return StringLoc.Loc("tElementTxtTips00");
        }
        else if (m_Info.Data.Type == 1)
        {
            return StringLoc.Loc("tElementTxtTips01");
        }
        else if (m_Info.Data.Type == 2)
        {
            return StringLoc.Loc("tElementTxtTips02");
        }
        else if (m_Info.Data.Type == 3)
        {
            return StringLoc.Loc("tElementTxtTips03");
        }
        else if (m_Info.Data.Type == 4)
        {
            return StringLoc.Loc("tElementTxtTips04");
        }
        return string.Empty;
    }

    


    public static string GetStringFormat(int _type, float _num)
    {
        string Tar = string.Empty;
        // Values at or below 1e-05, including zero and negatives, give an empty string.
        if (_num > 1e-05)
        {
            Tar = _num.ToString("f2");

            // Types 3 and 6 are already fractions. For example, 0.25 formats as 25.0 percent.
            if (_type == 3 || _type == 6)//几率
            {
                Tar = _num.ToString("P1");
            }
            else if (_type == 11 || _type == 9 ||
                _type == 15 ||
                _type == 13 ||
                _type == 12)
            {
                // These types are divided by 100 first. For example, 12.5 becomes 0.125 and then
                // 12.5 percent.
                Tar = (_num / 100).ToString("P1");
            }
            else if (Mathf.Abs(_num - (long)_num) < 1e-13)
            {
                // Whole numbers skip the two-decimal format. For example, 5.0 gives "5", while
                // 2.345 keeps the "f2" result "2.35".
                return _num.ToString();
            }
        }
        return Tar;
    }


    public static string PropDesInfo(int _Type)
    {
        string des = string.Empty;
        // Types 0–15 except 14 map to stat keys, and 14 maps to the skill-level key. Anything else
        // gives an empty string.
        if (_Type == 0)
        {
            des = StringLoc.Loc("UI_HP");
        }
        else if (_Type == 1)
        {
            des = StringLoc.Loc("UI_AtkD");
        }
        else if (_Type == 2)
        {
            des = StringLoc.Loc("UI_DefD");
        }
        else if (_Type == 3)
        {
            des = StringLoc.Loc("UI_Dodge");
        }
        else if (_Type == 4)
        {
            des = StringLoc.Loc("UI_AtkM");
        }
        else if (_Type == 5)
        {
            des = StringLoc.Loc("UI_DefM");
        }
        else if (_Type == 6)
        {
            des = StringLoc.Loc("UI_CriM");
        }
        else if (_Type == 7)
        {
            des = StringLoc.Loc("UIT_Through");
        }
        else if (_Type == 8)
        {
            des = StringLoc.Loc("UIT_Ignoremagic");
        }
        else if (_Type == 9)
        {
            des = StringLoc.Loc("UIT_Vampire");
        }
        else if (_Type == 10)
        {
            des = StringLoc.Loc("UIT_EnergyDown");
        }
        else if (_Type == 11)
        {
            des = StringLoc.Loc("UIT_CtrlDown");
        }
        else if (_Type == 14)
        {
            des = StringLoc.Loc("UIT_Skilllevel");
        }
        else if (_Type == 15)
        {
            des = StringLoc.Loc("UIT_Resistance");
        }
        else if (_Type == 12)
        {
            des = StringLoc.Loc("UIT_Element_Intensify");
        }
        else if (_Type == 13)
        {
            des = StringLoc.Loc("UIT_Element_Resistance");
        }
        return des;
    }

    public static void LoadRoleCardIcon(int pCardId, NGUITexture pCardIcon)
    {
        ResourceManager.LoadTexture(pCardIcon, CardTool.GetRoleIcon(pCardId), true);
    }

    public static string GetRoleIcon(int cardID)
    {
        string bundleName = string.Empty;
        if (DataManager.Instance.CardData.ContainsKey(cardID))
        {
            CardData data = DataManager.Instance.CardData[cardID];
            bundleName = data.BundleName;
        }
        else
        {
            LogManager.Log_Error("Class: CardTool ,function:GetRoleIcon.CardID:" + cardID);
        }

        // The texture name is the card's BundleName with suffix 8. An unknown card is logged and
        // produces "_8".
        return string.Format("{0}_{1}", bundleName, 8);
    }

    public static void LoadCardIcon(CardInfo pCardInfo, NGUITexture pCardIcon)
    {
        ResourceManager.LoadTexture(pCardIcon, CardTool.GetSmallIcon(pCardInfo.DataID), true);
    }

    public static int Pingzhi(int DataID)
    {
        if (DataManager.Instance.CardData.ContainsKey(DataID))
        {
            // Only IDs present in CardData are decoded, as the hundreds digit plus one. For
            // example, 1234567 → 567 → 5 → 6. Unknown IDs give 1.
            return (DataID % 1000 / 100) + 1;
        }
        return 1;
    }

    public static string GetSmallIcon(int cardID)
    {
        string bundleName = string.Empty;
        int Pingzhi = 1;
        if (DataManager.Instance.CardData.ContainsKey(cardID))
        {
            CardData data = DataManager.Instance.CardData[cardID];
            bundleName = data.BundleName;
            Pingzhi = CardTool.Pingzhi(cardID);
        }
        else
        {
            LogManager.Log_Error("Class: GameEnum ,function:GetSmallIcon.CardID:" + cardID);
        }


        // The texture name is BundleName followed by the Pingzhi value. An unknown card is logged
        // and yields "_1".
        return string.Format("{0}_{1}", bundleName, Pingzhi);
    }

    public static string GetCardAttackType(int _ID)
    {
        string _Attack = string.Empty;
        if (!DataManager.Instance.CardData.ContainsKey(_ID))
        {
            return _Attack;
        }

        int _Ele = DataManager.Instance.CardData[_ID].Element;
        // Element 0 and 1 map to localized labels. Other elements and unknown IDs give an empty
        // string.
        if (_Ele == 0)
        {
            _Attack = StringLoc.Loc("UI_Physics");
        }
        else if (_Ele == 1)
        {
            _Attack = StringLoc.Loc("UI_Magic");
        }

        return _Attack;
    }

    public static string GetCardAttackSpriteType(int _ID)
    {
        string _Attack = string.Empty;
        if (!DataManager.Instance.CardData.ContainsKey(_ID))
        {
            return _Attack;
        }

        int _Ele = DataManager.Instance.CardData[_ID].Element;
        // Returns sprite names instead of localized text for the same elements.
        if (_Ele == 0)
        {
            _Attack = "Physical";
        }
        else if (_Ele == 1)
        {
            _Attack = "Magic";
        }

        return _Attack;
    }

    public static List<CardInfo> CanBattleCards()
    {
        List<CardInfo> CardDatas = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        // Iterates backwards so RemoveAt does not shift entries that have not been checked yet.
        // Uses the same filter as GetDemons.
        for (int i = CardDatas.Count - 1; i >= 0; i--)
        {
            if (CardDatas[i].IsFragment || !CardTool.IsAppear(CardDatas[i].ID))
            {
                CardDatas.RemoveAt(i);
            }
        }

        return CardDatas;
    }

    public static List<CardInfo> GetCardSplit()
    {
        List<CardInfo> CardDatas = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        // Keeps fragments only, equivalent to GetDemonsSplit.
        for (int i = CardDatas.Count - 1; i >= 0; i--)
        {
            if (!CardDatas[i].IsFragment)
            {
                CardDatas.RemoveAt(i);
            }
        }
        return CardDatas;
    }

    public static List<CardInfo> EmployCanSendCards()
    {
        Dictionary<int, int> Dictionary = new Dictionary<int, int>();
        // Collects the bag slots of cards already hired out. Two hire entries with the same slot
        // make Add throw.
        foreach (KeyValuePair<int, SHireCardInfo> KV in PlayerInfomation.Instance.MyHireCardMap)
        {
            SHireCardInfo Info = KV.Value;
            Dictionary.Add(Info.cardInfo.slot, Info.cardInfo.slot); 
        }

        List<CardInfo> CardDatas = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        for (int i = CardDatas.Count - 1; i >= 0; i--)
        {
            // Excludes fragments and any card whose bag slot is already hired out.
            if (CardDatas[i].IsFragment || Dictionary.ContainsKey(CardDatas[i].BagSlot))
            {
                CardDatas.RemoveAt(i);
            }
        }
        return CardDatas;
    }

    public static int GetEmployTimeMoney(SHireCardInfo _SHireCardInfo)
    {
        if (_SHireCardInfo==null)
        {
            return 0;
        }
        // The elapsed time is clamped at 0, then charged per full 1800 units. For example, 4000
        // elapsed with timePrice 10 gives 2 × 10 = 20, and 1799 elapsed gives 0.
        int TimeLong = (int)(SyncTime.GetSystemTimeLong() - _SHireCardInfo.setTime);
        if (TimeLong <= 0)
        {
            TimeLong = 0;
        }
        return ((TimeLong / 1800) * _SHireCardInfo.timePrice);
    }

    public static string CardIcon_Attribute(CardInfo _Info)
    {
        // Types 0–4 map to "E0"–"E4". Anything else falls back to "E0".
        if (_Info.Data.Type == 0)
        {
            return "E0";
        }
        else if (_Info.Data.Type == 1)
        {
            return "E1";
        }
        else if (_Info.Data.Type == 2)
        {
            return "E2";
        }
        else if (_Info.Data.Type == 3)
        {
            return "E3";
        }
        else if (_Info.Data.Type == 4)
        {
            return "E4";
        }
        return "E0";
    }

    public static string CardIcon_Attribute(CardData Data)
    {
        if (Data.Type == 0)
        {
            return "E0";
        }
        else if (Data.Type == 1)
        {
            return "E1";
        }
        else if (Data.Type == 2)
        {
            return "E2";
        }
        else if (Data.Type == 3)
        {
            return "E3";
        }
        else if (Data.Type == 4)
        {
            return "E4";
        }
        return "E0";
    }

    public static string CardIconCardType(CardInfo _Info)
    {
        // Orientation 0 is checked first. Otherwise CardIconIndex decides, with 2 giving
        // property_2 and 1 giving property_3. Any other value gives property_1.
        if (_Info.Orientation == 0)
        {
            return "property_1";
        }
        else if (_Info.CardIconIndex == 2)
        {
            return "property_2";
        }
        else if (_Info.CardIconIndex == 1)
        {
            return "property_3";
        }
        return "property_1";
    }

    public static string CardIconCardType(CardData _Info)
    {
        int Type = 0;
        // The orientation comes from CardSubData. A card without a row there is treated as
        // orientation 0.
        if (DataManager.Instance.CardSubData.ContainsKey(_Info.Id))
        {
            Type = DataManager.Instance.CardSubData[_Info.Id].Orientation;
        }
        if (Type == 0)
        {
            return "property_1";
        }
        else if (Type == 2)
        {
            return "property_2";
        }
        else if (Type == 1)
        {
            return "property_3";
        }
        
        return "property_1";
    }
    public static bool IsNewShard(int Id)
    {
        if (!DataManager.Instance.ItemData.ContainsKey(Id))
            return false;

        if (DataManager.Instance.ItemData[Id].ItemType != 16)
        {
            return false;
        }
        // The shard counts as new when no battle-capable card's item row has it as its MergeId.
        // Each such card's DataID must exist in ItemData for the lookup below.
        List<CardInfo> AllCard = CardTool.CanBattleCards();
        for (int j = 0; j < AllCard.Count; j++)
        {

            if (DataManager.Instance.ItemData[AllCard[j].DataID].MergeId == Id)
            {
                return false;
            }
        }

        return true;
    }

    public static bool IsCardAttackType(CardInfo _Info, int _AttackType)
    {
        // An _AttackType of -1 matches any card.
        if (_Info.Data.Element == _AttackType || _AttackType == -1)
        {
            return true;
        }
        return false;
    }

    public static string CardIconAttackType(CardInfo _Info)
    {
        // Any element other than 0 is shown as "Magic".
        if (_Info.Data.Element == 0)
            return "Physical";
        return "Magic";
    }

    public static bool IsCardAttackType(CardInfo _Info, Dictionary<int, int> _AttackType)
    {
        // The dictionary's keys act as a set of accepted elements. Its values are ignored.
        if (_AttackType.ContainsKey(_Info.Data.Element))
        {
            return true;
        }
        return false;
    }

    public static bool IsCardType(CardInfo _Info, int _Orientation)
    {
        // An _Orientation of -1 matches any card.
        if (_Info.Orientation == _Orientation || _Orientation == -1)
        {
            return true;
        }
        return false;
    }

    public static string GetDevilBloodDes(int _ID)
    {
        return StringLoc.Loc("DevilBlood_Des_" + _ID);
    }

    public static float GetDevilBloodSingleAddNum(int _ID)
    {
        if (!DataManager.Instance.ItemData.ContainsKey(_ID))
        {
            return 0;
        }
        UseItemData Data = DataManager.Instance.ItemData[_ID];
        // Attribute keys are checked in the order 2, 4, 3, 5, 1, and the first one present
        // supplies the amount. GetDevilBloodAddType uses the same order, so the amount and the
        // type agree.
        if (Data.Attributes.ContainsKey(2))
        {
            return Data.Attributes[2];
        }
        else if (Data.Attributes.ContainsKey(4))
        {
            return Data.Attributes[4];
        }
        else if (Data.Attributes.ContainsKey(3))
        {
            return Data.Attributes[3];
        }
        else if (Data.Attributes.ContainsKey(5))
        {
            return Data.Attributes[5];
        }
        else if (Data.Attributes.ContainsKey(1))
        {
            return Data.Attributes[1];
        }
        return 0;
    }

    public static float GetDevilBloodMaxAddNum(int _ID, CardInfo _Info)
    {
        // The item is first mapped to a stat type, then the card's enhance cap for that stat is
        // read.
        int Type = GetDevilBloodAddType(_ID);
        return GetDevilBloodMaxAddNum_Type(Type, _Info);
    }

    public static float GetDevilBloodMaxAddNum_Type(int _Type, CardInfo _Info)
    {
        float EnhanceMax = 0;
        // Each type reads the card's cap for that stat. An unmatched type gives 0.
        if (_Type == LobbyCardDevilFruit.DevilBloods_ATK)
        {
            EnhanceMax = _Info.ATK_EnhanceMax;
        }
        else if (_Type == LobbyCardDevilFruit.DevilBloods_MATK)
        {
            EnhanceMax = _Info.MATK_EnhanceMax;
        }
        else if (_Type == LobbyCardDevilFruit.DevilBloods_DEF)
        {
            EnhanceMax = _Info.DEF_EnhanceMax;
        }
        else if (_Type == LobbyCardDevilFruit.DevilBloods_MDEF)
        {
            EnhanceMax = _Info.MDEF_EnhanceMax;
        }
        else if (_Type == LobbyCardDevilFruit.DevilBloods_HP)
        {
            EnhanceMax = _Info.HP_EnhanceMax;
        }
        return EnhanceMax;
    }

    public static float GetDevilBloodMyCardNum(int _Type, CardInfo _Info)
    {
        // Returns the card's current enhance value for the stat. An unmatched type gives 0.
        if (_Type == LobbyCardDevilFruit.DevilBloods_ATK)
        {
            return _Info.ATK_Enhance;
        }
        else if (_Type == LobbyCardDevilFruit.DevilBloods_MATK)
        {
            return _Info.MATK_Enhance;
        }
        else if (_Type == LobbyCardDevilFruit.DevilBloods_DEF)
        {
            return _Info.DEF_Enhance;
        }
        else if (_Type == LobbyCardDevilFruit.DevilBloods_MDEF)
        {
            return _Info.MDEF_Enhance;
        }
        else if (_Type == LobbyCardDevilFruit.DevilBloods_HP)
        {
            return _Info.HP_Enhance;
        }
        return 0;
    }
    
    public static int GetDevilBloodAddType(int _ID)
    {
        // An ID missing from the item table, or one with none of the five attribute keys, gives 0.
        if (!DataManager.Instance.ItemData.ContainsKey(_ID))
        {
            return 0;
        }
        UseItemData Data = DataManager.Instance.ItemData[_ID];
        if (Data.Attributes.ContainsKey(2))
        {
            return LobbyCardDevilFruit.DevilBloods_ATK;
        }
        else if (Data.Attributes.ContainsKey(4))
        {
            return LobbyCardDevilFruit.DevilBloods_MATK;
        }
        else if (Data.Attributes.ContainsKey(3))
        {
            return LobbyCardDevilFruit.DevilBloods_DEF;
        }
        else if (Data.Attributes.ContainsKey(5))
        {
            return LobbyCardDevilFruit.DevilBloods_MDEF;
        }
        else if (Data.Attributes.ContainsKey(1))
        {
            return LobbyCardDevilFruit.DevilBloods_HP;
        }
        return 0;
    }

}
