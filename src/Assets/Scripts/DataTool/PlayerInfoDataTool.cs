/*
 * Static helpers that read the shared PlayerInfomation.Instance and DataManager.Instance tables to
 * answer UI questions: item counts and item info objects, VIP purchase limits and prompts,
 * currency tags and balances, mission and mail text, material sources, unlock checks, countdown
 * strings and mine bookkeeping. The VIP flow runs VIP_Check into VIP_AuthorityCheck, which
 * compares GetPlayerVIPTypeNum with GetMaxVIPTypeNum. It then calls either VIP_PopTip, whose
 * upgrade prompt is built from VIPResetDataCost, or VIP_Operation, whose confirm dialog is priced
 * by ResetConversionCostMoney and whose OK callbacks send RequestTool requests. UseItemNumData is
 * a cache that CheckUseItemNumData must refill before GetUseItemNumData reflects the bag.
 * m_VIPSelectMapID and m_OldCard are static state written here and kept between calls.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member is static, so all state lives for the whole process and is shared by every caller;
/// nothing here is tied to one instance.
/// </summary>
public class PlayerInfoDataTool
{
    //VIP字典Key
    public const string VIPDicKey_MapID = "VIPDicKey_MapID";
    /// <summary>
    /// Only the presence of this key in the _Data dictionary matters: the type 8 branch of
    /// VIP_AuthorityCheck tests it with ContainsKey and needs a table value of at least 1. Its
    /// mapped int is never read there.
    /// </summary>
    public const string VIPDicKey_Sweep = "VIPDicKey_Pure";
    /// <summary>
    /// Tested only after VIPDicKey_Sweep is found absent, so a dictionary holding both keys is
    /// judged by the lower threshold of 1 instead of this key's threshold of 2.
    /// </summary>
    public const string VIPDicKey_SuperSweep = "VIPDicKey_SuperPure";

    public static int AllExp = 0; //记录
    /// <summary>
    /// Item ID to total count across all bag slots. CheckUseItemNumData rebuilds it, so it is a
    /// snapshot that stays stale after ItemBagData changes until that method runs again.
    /// </summary>
    public static Dictionary<int, int> UseItemNumData = new Dictionary<int, int>();
    #region VIP//记录VIP
    /// <summary>
    /// Set from the VIPDicKey_MapID entry in the type 3 branch of VIP_Operation before the confirm
    /// dialog appears. It keeps that value until the next such call; ClearPlayerInfomation does not
    /// reset it.
    /// </summary>
    public static int m_VIPSelectMapID = 0;
    #endregion

    /// <summary>
    /// Card data Id to CardInfo, refilled by SaveOldCard. It is not cleared by
    /// ClearPlayerInfomation, so it keeps the last snapshot until SaveOldCard runs again.
    /// </summary>
    public static Dictionary<int, CardInfo> m_OldCard = new Dictionary<int, CardInfo>();

    public static bool MineVideo = false;
    public static bool LuckDrawRed = true;

    //Server : Clear up all player info in local vars
    //注意,清空变量的时候不要清空Instance对象,Instance能直接读取
    /// <summary>
    /// 初始化人物信息
    /// </summary>
    public static void ClearPlayerInfomation()
    {
        // Only AllExp and UseItemNumData are reset here. m_VIPSelectMapID, m_OldCard, the two
        // flags and OpponentInfo keep their values.
        AllExp = 0;
        UseItemNumData.Clear();
    }

    /// <summary>
    /// 统计当前道具信息
    /// </summary>
    public static void CheckUseItemNumData()
    {
        // The cache is cleared first so that a second call does not add onto old totals. Slots
        // with the same item ID are summed; for example, two stacks of one ID with counts 3 and 4
        // store 7.
        UseItemNumData.Clear();
        foreach (var item in PlayerInfomation.Instance.ItemBagData)
        {
            UseItemInfo tUseItemInfo = item.Value;
            if (UseItemNumData.ContainsKey(tUseItemInfo.ID))
            {
                UseItemNumData[tUseItemInfo.ID] += tUseItemInfo.Count;
            }
            else
            {
                UseItemNumData.Add(tUseItemInfo.ID, tUseItemInfo.Count);
            }
        }
    }

    /// <summary>
    /// 查找道具数量
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public static int GetUseItemNumData(int _ID)
    {
        // Reads only the cache and returns 0 for IDs it lacks. An item that is in the bag but was
        // added after the last CheckUseItemNumData also reads as 0.
        if (UseItemNumData.ContainsKey(_ID))
        {
            return UseItemNumData[_ID];
        }
        return 0;
    }

    #region 数据处理
    /// <summary>
    /// 获取道具数据,返回的数据有三种
    /// 道具信息UseItemInfo
    /// 装备信息EquipmentInfo
    /// 卡牌信息CardInfo
    /// </summary>
    /// <param name="_ID">数据ID</param>
    /// <returns>BaseUseItemInfo</returns>
    public static BaseUseItemInfo GetInfo(int _ID)
    {
        // The plain BaseUseItemInfo holding just the ID is what comes back, after an error log,
        // when ItemData lacks the ID. Callers therefore get a non-null object of the base type and
        // must not assume a subclass.
        BaseUseItemInfo tReward = new BaseUseItemInfo();
        tReward.ID = _ID;
        if (DataManager.Instance.ItemData.ContainsKey(_ID))//道具表
        {
            UseItemData tUseItemData = DataManager.Instance.ItemData[_ID];

            // ItemType picks the subclass: 12 or 13 builds an EquipmentInfo with a null second
            // argument, 1 or 16 builds a CardInfo, and any other type builds a UseItemInfo.
            if (13 == tUseItemData.ItemType || 12 == tUseItemData.ItemType)
            {
                tReward = new EquipmentInfo(_ID, null);
            }
            else if (1 == tUseItemData.ItemType || 16 == tUseItemData.ItemType)
            {
                tReward = new CardInfo(_ID);
            }
            else
            {
                tReward = new UseItemInfo(_ID);
            }
        }
        else
        {
            //注意:在开放标题1的时候ItemID在道具表找不到
            Debug.LogError("GetInfo.error ID,not in Prop.txt" + _ID);
        }
        
        return tReward;
    }

    /// <summary>
    /// 获取道具数据,返回的数据有三种
    /// 道具信息UseItemInfo
    /// 装备信息EquipmentInfo
    /// 卡牌信息CardInfo
    /// </summary>
    /// <param name="_ID">数据ID</param>
    /// <param name="_Count">数量</param>
    /// <returns>BaseUseItemInfo</returns>
    public static BaseUseItemInfo GetInfo(int _ID, int _Count)
    {
        // Count is written after construction, so it also lands on the base-type fallback for
        // unknown IDs. Whatever count a subclass constructor set is replaced by _Count.
        BaseUseItemInfo tReward = GetInfo(_ID);
        tReward.Count = _Count;
        return tReward;
    }

    #endregion
    #region VIP
    //检查VIP是否合法，当VIP等级为负数或者超过规定的VIP等级时返回false
    private static bool IsVaildVIPLevel()
    {
        // A level is valid exactly when it is a key of VIPnewVIPData. Negative or too-high levels
        // fail only because the table has no row for them. On failure the level is logged at error
        // level.
        if (DataManager.Instance.VIPnewVIPData.ContainsKey(PlayerInfomation.Instance.VIPLevel))
        {
            return true;
        }
        Debug.LogError("VIP Error,VIP Level:"+PlayerInfomation.Instance.VIPLevel);
        return false;
    }

    //当前VIP的权限
    private static VIPnewVIPData CurrentVIPInfo()
    {
        // Indexes the table without a ContainsKey test. VIP_AuthorityCheck and the VIP_PopTip_
        // methods call IsVaildVIPLevel first. GetMaxVIPTypeNum(CVIPType) and VIP_Operation reach
        // this without that test of their own.
        return DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel];
    }

    public static int VIPNextNeedCost()
    {
        // Asks for the level one above the current one; for example, a player at level 3 gets
        // VIPNeedCost(4).
        return VIPNeedCost(PlayerInfomation.Instance.VIPLevel + 1);
    }

    /// <summary>
    /// 到达下一级的VIP需要花费
    /// </summary>
    /// <returns></returns>
    public static int VIPNeedCost(int _VIPLevl)
    {

        // Asking for exactly VipMaxLevel returns 0 even when VIPGold is still below that row's
        // SpendMoney, so the top level never reports a remaining cost.
        if (_VIPLevl == PlayerInfomation.Instance.VipMaxLevel)
            return 0;

        if (DataManager.Instance.VIPLevelData.ContainsKey(_VIPLevl))
        {
            // Remaining spend is the row's SpendMoney minus VIPGold already accumulated. For
            // example, SpendMoney 500 with VIPGold 320 gives 180. The result goes negative when
            // VIPGold already passes the threshold.
            return DataManager.Instance.VIPLevelData[_VIPLevl].SpendMoney - PlayerInfomation.Instance.VIPGold;
        }
        // A level missing from VIPLevelData is priced by the VipMaxLevel row. For example, asking
        // for max + 1 uses the max row's SpendMoney minus VIPGold.
        return DataManager.Instance.VIPLevelData[PlayerInfomation.Instance.VipMaxLevel].SpendMoney - PlayerInfomation.Instance.VIPGold;
    }

    //获取玩家当前权限
    /// <summary>
    /// 获取玩家当前权限
    /// </summary>
    /// <param name="_Type">权限类型</param>
    /// <param name="_Data">权限附带值</param>
    /// <returns></returns>
    public static int GetPlayerVIPTypeNum(CVIPType _Type, Dictionary<string,int> _Data)
    {
        // Returns the player's own counter for the privilege, which VIP_AuthorityCheck and
        // VIP_Operation compare against GetMaxVIPTypeNum. Type 8 and unknown types give 0; unknown
        // types also log at error level.
        switch (_Type.Get())
        {
            case 2:
                //竞技场可以挑战数量
                return PlayerInfomation.Instance.PvpBuyNum;
            case 1:
                //Raid可以挑战数量
                return PlayerInfomation.Instance.BossBuyNum;
            case 9:
                //购买赠送功能数量
                return PlayerInfomation.Instance.HopeBuyNum;
            case 3:
                //副本可以挑战次数
                int PveAttackNum = 0;
                // Type 3 is counted per map, so _Data must not be null here. A missing
                // VIPDicKey_MapID entry, a null pveMapCountInfo or no record for the map each give
                // 0. With a counter of 0 the limit check treats the map as not yet bought.
                if (!_Data.ContainsKey(VIPDicKey_MapID))
                {
                    return PveAttackNum;
                }
                int tMapID = _Data[VIPDicKey_MapID];

                if (null == PlayerInfomation.Instance.pveMapCountInfo)
                {
                    return PveAttackNum;
                }

                if (!PlayerInfomation.Instance.pveMapCountInfo.dayPveMap.ContainsKey(tMapID))
                {
                    return PveAttackNum;
                }
                // Reads buyCount, whereas GetPveAttackNum reads attackCount from the same per-map
                // record; the two counters are kept apart.
                PveAttackNum = PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[tMapID].buyCount;
                return PveAttackNum;
            case 4:
                //迷失岛重置挑战次数
                return PlayerInfomation.Instance.resetNum;
            case 8:
                //rbQuick
                return 0;
            case 10:
                return  PlayerInfomation.Instance.CoinBuy;
            default:
                Debug.LogError("Cannot Find VIP Type:" + _Type.Get());
                break;
        }

        return 0;
    }

    /// <summary>
    /// 获取最大权限
    /// </summary>
    /// <param name="_Type"></param>
    /// <returns></returns>
    public static int GetMaxVIPTypeNum(CVIPType _Type)
    {
        // Resolves the current level's row through CurrentVIPInfo. That call has no level check of
        // its own, so callers outside VIP_AuthorityCheck depend on the level being in the table.
        return GetMaxVIPTypeNum(_Type, CurrentVIPInfo());
 
    }

    /// <summary>
    /// 获取最大权限
    /// </summary>
    /// <param name="_Type"></param>
    /// <param name="_Data"></param>
    /// <returns></returns>
    public static int GetMaxVIPTypeNum(CVIPType _Type, VIPnewVIPData _Data)
    {
        // Maps each privilege type to one column of the given row. Passing the row in lets
        // VIPResetDataCost ask the same question for every level, not just the current one.
        switch (_Type.Get())
        {
            case 2:
                //竞技场挑战
                return _Data.ArenaAttackNum;
            case 1:
                //Raid挑战
                return _Data.RaidbossNum;
            case 9:
                //购买赠送
                if (PlayerInfomation.Instance.BuyHopeFlag)
                    return PlayerInfomation.Instance.MaxBuyHopeNum;
                else
                    return _Data.BuyHopeNum;
            case 3:
                //副本挑战次数
                return _Data.BuyLevelAttackNum;
            case 4:
                //失落岛重置
                return _Data.LsReset;
            case 8:
                //rbQuick
                return _Data.Sweeping;
            case 10:
                //Pure
                return _Data.TouchStone;
            default:
                Debug.LogError("GetMaxVIPTypeNum Cannot Find VIP Type:" + _Type.Get());
                break;
        }
        return 0;
    }
    /// <summary>
    /// 检查VIP权限
    /// </summary>
    /// <param name="_Type">权限类型</param>
    public static void VIP_Check(CVIPType _Type,Dictionary<string,int> _Data)
    {
        // With an invalid VIP level the check fails, VIP_PopTip is called, and each per-type tip
        // method returns at its own level test. Nothing is shown in that case. Type 8 also shows
        // nothing on failure.
        if (!VIP_AuthorityCheck(_Type, _Data))
        {
            VIP_PopTip(_Type);
        }
        else
        {
            VIP_Operation(_Type, _Data);
        }
    }

    /// <summary>
    /// 检查VIP权限
    /// </summary>
    /// <param name="_Type">权限类型</param>
    public static bool VIP_AuthorityCheck(CVIPType _Type, Dictionary<string, int> _Data)
    {
        // An invalid level fails every type before any table lookup, which keeps CurrentVIPInfo
        // from being indexed with a missing key further down.
        if (!IsVaildVIPLevel())
            return false;

        int tPlayerNum = 0;
        int tVIPNum = 0;
        switch (_Type.Get())
        {
            // Types 2, 3, 4 and 9 share one rule. A cap of 99999 or more passes at once; otherwise
            // the check passes only while the counter is below the cap. For example, counter 2
            // with cap 3 passes, and counter 3 with cap 3 fails.
            case 2:
                tPlayerNum = GetPlayerVIPTypeNum(_Type, _Data);
                tVIPNum = GetMaxVIPTypeNum(_Type);
                // Counter and cap are logged at error level on every check, including ones that
                // pass.
                Debug.LogError("VIP Des:" + _Type.ToString() + "Player:" + tPlayerNum + "__VIP:" + tVIPNum);
                if (tVIPNum >= 99999)
                {
                    return true;
                }
                if (tPlayerNum >= tVIPNum)
                {
                    return false;
                }
                return true;
            // Types 1 and 10 have no 99999 shortcut, so their counter is always compared with the
            // cap.
            case 1:
                tPlayerNum = GetPlayerVIPTypeNum(_Type, _Data);
                tVIPNum = GetMaxVIPTypeNum(_Type);
                Debug.LogError("VIP Des:" + _Type.ToString() + "Player:" + tPlayerNum + "__VIP:" + tVIPNum);
                if (tPlayerNum >= tVIPNum)
                {
                    return false;
                }
                return true;
            case 3:
                tPlayerNum = GetPlayerVIPTypeNum(_Type, _Data);
                tVIPNum = GetMaxVIPTypeNum(_Type);
                Debug.LogError("VIP Des:" + _Type.ToString() + "Player:" + tPlayerNum + "__VIP:" + tVIPNum);
                if (tVIPNum >= 99999)
                {
                    return true;
                }
                if (tPlayerNum >= tVIPNum)
                {
                    return false;
                }
                return true;
            case 9:
                tPlayerNum = GetPlayerVIPTypeNum(_Type, _Data);
                tVIPNum = GetMaxVIPTypeNum(_Type);
                Debug.LogError("VIP Des:" + _Type.ToString() + "Player:" + tPlayerNum + "__VIP:" + tVIPNum);
                if (tVIPNum >= 99999)
                {
                    return true;
                }
                if (tPlayerNum >= tVIPNum)
                {
                    return false;
                }
                return true;
            case 4:
                tPlayerNum = GetPlayerVIPTypeNum(_Type, _Data);
                tVIPNum = GetMaxVIPTypeNum(_Type);
                Debug.LogError("VIP Des:" + _Type.ToString() + "Player:" + tPlayerNum + "__VIP:" + tVIPNum);
                if (tVIPNum >= 99999)
                {
                    return true;
                }
                if (tPlayerNum >= tVIPNum)
                {
                    return false;
                }
                return true;
            // Type 8 never reads a counter; it tests only the cap against whichever key _Data
            // holds. VIPDicKey_Sweep needs a cap of at least 1 and VIPDicKey_SuperSweep at least
            // 2. A dictionary with neither key fails, and _Data must not be null.
            case 8:
                tVIPNum = GetMaxVIPTypeNum(_Type);
                if (_Data.ContainsKey(VIPDicKey_Sweep))
                {
                    return tVIPNum >= 1;
                }
                if (_Data.ContainsKey(VIPDicKey_SuperSweep))
                {
                    return tVIPNum >= 2;
                }             
                return false;
            case 10:
                tPlayerNum = GetPlayerVIPTypeNum(_Type, _Data);
                tVIPNum = GetMaxVIPTypeNum(_Type);
                Debug.LogError("VIP Des:" + _Type.ToString() + "Player:" + tPlayerNum + "__VIP:" + tVIPNum);
                if (tPlayerNum >= tVIPNum)
                {
                    return false;
                }
                return true;
            default:
                Debug.LogError("Cannot Find VIP Type:" + _Type.Get());
                break;
        }

        // Reached only from the default branch, so an unknown type counts as not allowed.
        return false;
    }

    //无权限弹出提示(这个东西不好弄，写死在配置表里好了，可是加载StringLoc分开写又不和逻辑
    /// <summary>
    /// 检查VIP权限
    /// </summary>
    /// <param name="_Type">权限类型</param>
    public static void VIP_PopTip(CVIPType _Type)
    {
        // Only failure prompts are routed here. Type 8 has no prompt and unknown types only log.
        switch (_Type.Get())
        {
            case 2:
               VIP_PopTip_ArenaAttackNum();
                break;
            case 1:
                VIP_PopTip_BossBuyNum();
                break;
            case 9:
                VIP_PopTip_BuyHopeNum();
                break;
            case 3:
                VIP_PopTip_BuyLevelAttackNum();
                break;
            case 4:
                VIP_PopTip_LostIslandReset();
                break;
            case 8:
                break;
            case 10:
                VIP_PopTip_TouchStone();
                break;
            default:
                Debug.LogError(" VIP_PopTip Cannot Find VIP Type:" + _Type.Get());
                break;
        }
    }

    /// <summary>
    /// OK callback of the upgrade prompts: it opens VIP_Panel. In the Menu_LostIsland scene it also
    /// adds OnVipRechargeLost to the panel's back delegate, so backing out lands on the lost-island
    /// home panel instead.
    /// </summary>
    private static void VipRecharge(PopupEndResult Result)
    {
        if (Result == PopupEndResult.Ok)
        {
            PanelManagerCtrl.BringIn("VIP_Panel", SwitchType.None);
            if (UIManager.currentScene == "Menu_LostIsland")
            {
                PanelManagerCtrl.GetPanelComponent<Panel_Vip>("VIP_Panel").onBackDelegate += OnVipRechargeLost;
            }

        }
    }

    private static void OnVipRechargeLost()
    {
        // Brings the home panel in first and then calls Set on its component. GetPanelComponent is
        // used only after BringIn has run.
        PanelManagerCtrl.BringIn("HomeLostIsLand_Panel", SwitchType.None);
        Panel_HomeLostisland tPanel = PanelManagerCtrl.GetPanelComponent<Panel_HomeLostisland>("HomeLostIsLand_Panel");
        tPanel.Set();
    }

    /// <summary>
    /// 重置次数升级花费计数
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    private static int[] VIPResetDataCost(CVIPType _type)
    {
        // Returns {cost, level, new limit} for the first row, in dictionary enumeration order,
        // whose limit for the type beats the current row. For example, current limit 2 with the
        // first larger row being level 5 at limit 4 gives {VIPNeedCost(5), 5, 4}. With no larger
        // row all three stay 0.
        int tCost = 0;
        int tDataVIP = 0;
        int tVIPResetNumber = 0;
        VIPnewVIPData tData = CurrentVIPInfo();

        foreach (var item in DataManager.Instance.VIPnewVIPData)
        {
            int tNextResetNum = GetMaxVIPTypeNum(_type, item.Value);
            // The comparison is strict, so rows whose limit only equals the current one are
            // skipped. The current row's limit is recomputed on each pass of the loop.
            if (tNextResetNum > GetMaxVIPTypeNum(_type, tData))
            {
                tCost = VIPNeedCost(item.Key);
                tDataVIP = item.Key;
                tVIPResetNumber = tNextResetNum;
                break;
            }
        }
        return new int[]{tCost,tDataVIP,tVIPResetNumber};
    }

    private static void VIP_PopTip_BossBuyNum()
    {
        if (!IsVaildVIPLevel())
            return;

        // Slot 1 is the target VIP level. When it is 0, no higher row was found, and the generic
        // limit popup replaces the upgrade confirm.
        int[] tCountInfos = VIPResetDataCost(new CVIPType(1));
        int tNeedCost = tCountInfos[0];
        int tNextVIP = tCountInfos[1];
        int tVIPRheset = tCountInfos[2];
        if (tNextVIP != 0)
        {
            // The localized template receives {0} as the cost still to spend, {1} as the target
            // VIP level and {2} as that level's limit.
            string str = string.Format(StringLoc.Loc("UI_VIPBuyBossNumTips"), tNeedCost, tNextVIP, tVIPRheset);
            PanelManagerCtrl.ShowConfirm(str, new PopUpEndEvent(VipRecharge));
        }
        else
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_VIpLimit"), null);
        }
    }

    private static void VIP_PopTip_BuyLevelAttackNum()
    {
        if (!IsVaildVIPLevel())
            return;
        // Same flow as VIP_PopTip_BossBuyNum, looking up type 3 limits and using the level-attack
        // message key.
        int[] tCountInfos = VIPResetDataCost(new CVIPType(3));
        int tNeedCost = tCountInfos[0];
        int tNextVIP = tCountInfos[1];
        int tVIPRheset = tCountInfos[2];
        if (tNextVIP != 0)
        {
            string str = string.Format(StringLoc.Loc("UI_VIPBuyLevelAttackNumTips"), tNeedCost, tNextVIP, tVIPRheset);
            PanelManagerCtrl.ShowConfirm(str, new PopUpEndEvent(VipRecharge));
        }
        else
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_VIpLimit"), null);
        }
    }

    private static void VIP_PopTip_LostIslandReset()
    {
        if (!IsVaildVIPLevel())
            return;
        // Same flow for type 4, with the lost-island reset message key.
        int[] tCountInfos = VIPResetDataCost(new CVIPType(4));
        int tNeedCost = tCountInfos[0];
        int tNextVIP = tCountInfos[1];
        int tVIPRheset = tCountInfos[2];
        if (tNextVIP != 0)
        {
            string str = string.Format(StringLoc.Loc("UI_VIPLSIslandResetNum"), tNeedCost, tNextVIP, tVIPRheset);
            PanelManagerCtrl.ShowConfirm(str, new PopUpEndEvent(VipRecharge));
        }
        else
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_VIpLimit"), null);
        }
    }

    private static void VIP_PopTip_ArenaAttackNum()
    {
        if (!IsVaildVIPLevel())
            return;

        // Same flow for type 2; this message key has a different prefix from the other tips.
        int[] tCountInfos = VIPResetDataCost(new CVIPType(2));
        int tNeedCost = tCountInfos[0];
        int tNextVIP = tCountInfos[1];
        int tVIPRheset = tCountInfos[2];
        if (tNextVIP != 0)
        {
            string str = string.Format(StringLoc.Loc("tVIPBuyArenaNumTips"), tNeedCost, tNextVIP, tVIPRheset);
            PanelManagerCtrl.ShowConfirm(str, new PopUpEndEvent(VipRecharge));
        }
        else
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_VIpLimit"), null);
        }
    }

    private static void VIP_PopTip_BuyHopeNum()
    {
        if (!IsVaildVIPLevel())
            return;

        // Same flow for type 9. When BuyHopeFlag fixes the limit, this always ends in the limit
        // popup, as traced in GetMaxVIPTypeNum.
        int[] tCountInfos = VIPResetDataCost(new CVIPType(9));
        int tNeedCost = tCountInfos[0];
        int tNextVIP = tCountInfos[1];
        int tVIPRheset = tCountInfos[2];
        if (tNextVIP != 0)
        {
            string str = string.Format(StringLoc.Loc("tVIPBuyHopeTips"), tNeedCost, tNextVIP, tVIPRheset);
            PanelManagerCtrl.ShowConfirm(str, new PopUpEndEvent(VipRecharge));
        }
        else
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_VIpLimit"), null);
        }
    }



    private static void VIP_PopTip_TouchStone()
    {
        if (!IsVaildVIPLevel())
            return;

        // Same flow for type 10, reading the TouchStone column.
        int[] tCountInfos = VIPResetDataCost(new CVIPType(10));
        int tNeedCost = tCountInfos[0];
        int tNextVIP = tCountInfos[1];
        int tVIPRheset = tCountInfos[2];
        if (tNextVIP != 0)
        {
            string str = string.Format(StringLoc.Loc("tTouchStone"), tNeedCost, tNextVIP, tVIPRheset);
            PanelManagerCtrl.ShowConfirm(str, new PopUpEndEvent(VipRecharge));
        }
        else
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_VIpLimit"), null);
        }
    }

    /// <summary>
    /// 提示VIP操作
    /// </summary>
    /// <param name="_Type">VIP类型</param>
    public static void VIP_Operation(CVIPType _Type, Dictionary<string, int> _Data)
    {
        int tCost = 0;
        int tNum = 0;
        switch (_Type.Get())
        {
            case 2:
                // Prices the next purchase by looking up counter + 1 in the conversion table; for
                // example, after 2 purchases it prices the 3rd. The ConversionType numbers differ
                // from the VIP type numbers: VIP 2 uses 2, VIP 1 uses 3, VIP 3 uses 1, VIP 9 uses
                // 0 and VIP 4 uses 4.
                tCost = ResetConversionCostMoney(new ConversionType(2), PlayerInfomation.Instance.PvpBuyNum + 1);
                // With a cap of 99999 or more, the message gets only the cost and no remaining
                // count.
                if (GetMaxVIPTypeNum(_Type) >= 99999)
                {
                    PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_BuyArenaNumTips2"), tCost), new PopUpEndEvent(VIP_Add_ArenaAttackNum));
                }
                else
                {
                    // Remaining purchases equal the cap minus the counter; for example, cap 5 with
                    // counter 2 shows 3.
                    tNum = GetMaxVIPTypeNum(_Type) - GetPlayerVIPTypeNum(_Type, _Data);
                    PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_BuyArenaNumTips"), tCost, tNum), new PopUpEndEvent(VIP_Add_ArenaAttackNum));
                }
                break;
            case 1:
                tCost = ResetConversionCostMoney(new ConversionType(3), PlayerInfomation.Instance.BossBuyNum + 1);
                tNum = GetMaxVIPTypeNum(_Type) - GetPlayerVIPTypeNum(_Type, _Data);
                PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_BuyBossNumTips"), tCost, tNum), new PopUpEndEvent(VIP_Add_BossBuyNum));
                break;
            case 3:
                // Type 3 needs the map ID in _Data. Without it the method returns and no dialog is
                // shown.
                if (!_Data.ContainsKey(VIPDicKey_MapID))
                {
                    return;
                }
                // Stored before the dialog opens, so the value is already set when the OK callback
                // sends its request.
                m_VIPSelectMapID = _Data[VIPDicKey_MapID];
                int tPveNum = GetPlayerVIPTypeNum(_Type, _Data);
                tCost = ResetConversionCostMoney(new ConversionType(1), tPveNum + 1);
                tNum = GetMaxVIPTypeNum(_Type) - GetPlayerVIPTypeNum(_Type, _Data);

                // A remaining count above 1000 picks the alternate message key; both keys receive
                // the same cost and count.
                if (tNum > 1000)
                {
                    PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_BuyLevelNumTips_02"), tCost, tNum), new PopUpEndEvent(VIP_Add_BuyLevelAttackNum));
                }
                else
                {
                    PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_BuyLevelNumTips"), tCost, tNum), new PopUpEndEvent(VIP_Add_BuyLevelAttackNum));
                }
                break;
            case 9:
                tCost = ResetConversionCostMoney(new ConversionType(0), PlayerInfomation.Instance.HopeBuyNum + 1);
                // Both branches compute the same remaining count and differ only in the message
                // key they use.
                if (GetMaxVIPTypeNum(_Type) >= 99999)
                {
                    tNum = GetMaxVIPTypeNum(_Type) - GetPlayerVIPTypeNum(_Type, _Data);
                    PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_BuyHopeNumTips2"), tCost, tNum), new PopUpEndEvent(VIP_Add_BuyHopeNum));
                }
                else
                {
                    tNum = GetMaxVIPTypeNum(_Type) - GetPlayerVIPTypeNum(_Type, _Data);
                    PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_BuyHopeNumTips"), tCost, tNum), new PopUpEndEvent(VIP_Add_BuyHopeNum));
                } break;
            case 4:
                // The counter is read once and reused for both price and remaining count. When no
                // resets remain, a plain popup with no callback is shown, so OK sends nothing.
                // Otherwise a confirm sends the reset request on OK.
                tNum = GetPlayerVIPTypeNum(_Type, _Data);
                tCost = ResetConversionCostMoney(new ConversionType(4), tNum + 1);
                if (GetMaxVIPTypeNum(_Type) - tNum == 0)
                {
                    PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("UI_BuyLostislandTips"), tCost, (GetMaxVIPTypeNum(_Type) - tNum)), null);
                }
                else
                {
                    PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_BuyLostislandTips"), tCost, (GetMaxVIPTypeNum(_Type) - tNum)), new PopUpEndEvent(VIP_Add_LostIslandReset));
                }
                break;
            // Types 8 and 10 pass the limit check but show no dialog here.
            case 8:
                
                break;
            case 10:
                break;
            default:
                Debug.LogError("Cannot Find VIP Type:" + _Type.Get());
                break;
        }
    }

    /// <summary>
    /// Each VIP_Add_ callback sends its request only when the dialog ended with OK. No local
    /// counter is changed here, so the counters move only when other code updates PlayerInfomation.
    /// </summary>
    private static void VIP_Add_BossBuyNum(PopupEndResult _Result)
    {
        if (_Result != PopupEndResult.Ok)
            return;
        RequestTool.Request_VIP_BuyBossNum();
    }

    private static void VIP_Add_BuyLevelAttackNum(PopupEndResult _Result)
    {
        if (_Result != PopupEndResult.Ok)
            return;
        RequestTool.Request_VIP_ResetPveMapCount();
    }

    private static void VIP_Add_LostIslandReset(PopupEndResult _Result)
    {
        if (_Result != PopupEndResult.Ok)
            return;
        RequestTool.Request_VIP_LostIslandReset();
    }

    private static void VIP_Add_ArenaAttackNum(PopupEndResult _Result)
    {
        if (_Result != PopupEndResult.Ok)
            return;
        RequestTool.Request_VIP_ArenaAttackNum();
    }

    private static void VIP_Add_BuyHopeNum(PopupEndResult _Result)
    {
        if (_Result != PopupEndResult.Ok)
            return;
        RequestTool.Request_VIP_BuyHopeNum();
    }
    #endregion

    //查找副本挑战次数
    /// <summary>
    /// 查找副本挑战次数
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public static int GetPveAttackNum(int _ID)
    {
        // Returns attackCount for the map, or 0 when there is no count info or no record for the
        // map.
        if (null == PlayerInfomation.Instance.pveMapCountInfo)
        {
            return 0;
        }

        if (PlayerInfomation.Instance.pveMapCountInfo.dayPveMap.ContainsKey(_ID))
        {
            return PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[_ID].attackCount;
        }
        return 0;
    }

    //查询地图星级
    /// <summary>
    /// 查询地图星级
    /// </summary>
    /// <param name="_mapID"></param>
    /// <returns></returns>
    public static int MapStarNum(int _mapID)
    {
        // Maps with no entry report 0 stars.
        if (PlayerInfomation.Instance.MapStarInfo.ContainsKey(_mapID))
        {
            return PlayerInfomation.Instance.MapStarInfo[_mapID];
        }
        return 0;
    }
    /// <summary>
    /// 返回当前地图的奖励状态，判断当前第几个奖励位置可以领取
    /// </summary>
    /// <param name="_mapID"></param>
    /// <returns></returns>
    public static int MapStartReward_CurrentIndex(int _mapID)
    {
        // Returns the highest of 3, 2 or 1 found in the map's reward vector. A null info, a
        // missing map, or a vector holding none of those values gives 0. For example, a vector
        // holding 1 and 3 gives 3.
        if (null == PlayerInfomation.Instance.MapStarRewardInfo)
        {
            return 0;
        }

        if (PlayerInfomation.Instance.MapStarRewardInfo.ContainsKey(_mapID))
        {
            vectorInt tInfo = PlayerInfomation.Instance.MapStarRewardInfo[_mapID];
            if (tInfo.Contains(3))
                return 3;
            if(tInfo.Contains(2))
                return 2;
            if (tInfo.Contains(1))
                return 1;
        }
        return 0;
    }

    #region Get Buy Icon Item
    /// <summary>
    /// 获取商店货币样式
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public static string GetSmallIcon(SmallIconType _type)
    {
        // Returns inline tags that are embedded in text strings. Type 7 and unknown types give an
        // empty string, so text built with them carries no tag.
        switch (_type.Get())
        {
            case 1:
                return "[coin]";
            case 2:
                return "[gold]";
            case 3:
                return "[mpvp]";
            case 4:
                return "[mraid]";
            case 5:
                return "[mlost]";
            case 6:
                return "[hope]";
            case 7:
                return string.Empty;
            case 8:
                return "[GL]";
            case 9:
                return "[GD]";
            default:
                return string.Empty;
        }
    }

    public static int GetMoney(SmallIconType _type)
    {
        // Types 4 and 6 and unknown types report 0. Through InittxtFormat, a cost in those
        // currencies therefore takes the affordable template only when it is 0 or less. Type 7
        // returns Soul even though GetSmallIcon gives it no tag.
        switch (_type.Get())
        {
            case 1:
                return PlayerInfomation.Instance.Coin;
            case 2:
                return PlayerInfomation.Instance.Gold;
            case 3:
                return PlayerInfomation.Instance.pvpMoney;
            case 4:
                return 0;
            case 5:
                return PlayerInfomation.Instance.LostIslandMoney;
            case 6:
                return 0;
            case 7:
                return PlayerInfomation.Instance.Soul;
            
            default:
                return 0;
        }
    }

    /// <summary>
    /// 获取商店货币样式
    /// </summary>
    /// <param name="_ShopType"></param>
    /// <returns></returns>
    public static string GetShopTypeMoneyIcon(EShopType _ShopType)
    {
        // Starts at type 2, but every matching case overwrites it. Shop types 4 and 5 both map to
        // icon type 1, and unknown shop types return an empty string without using tType.
        SmallIconType tType = new SmallIconType(2);
        switch (_ShopType.Get())
        {
            case 1:
                tType.Set(4);
                return GetSmallIcon(tType);
            case 2:
                tType.Set(5);
                return GetSmallIcon(tType);
            case 3:
                tType.Set(3);
                return GetSmallIcon(tType);
            case 4:
                tType.Set(1);
                return GetSmallIcon(tType);
            case 5:
                tType.Set(1);
                return GetSmallIcon(tType);
            default:
                break;
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取商店货币样式
    /// </summary>
    /// <param name="costId"></param>
    /// <returns></returns>
    public static string GetCostIcon(int costId)
    {
        string tType = string.Empty;

        // The case labels are ECurrencyItemID constants, so they must be compile-time int values.
        // An ID that matches none of them returns an empty string.
        switch (costId)
        {
            case ECurrencyItemID.eGold:
                tType = "Gold";
                break;
            case ECurrencyItemID.honourCoin:
                tType = "Lostisland";
                break;
            case ECurrencyItemID.eCoin:
                tType = "Coin";
                break;
            case ECurrencyItemID.ePvpMoney:
                    tType = "PVPMoney";
                break;
            case ECurrencyItemID.eRaidStone:
                tType = "RaidBossMoney";
                break;
            case ECurrencyItemID.eGuildDedicate:
                tType = "GuildDedicateMoney";
                break;
            case ECurrencyItemID.eGuildLiveness:
                tType = "GuildLivenessMoney";
                break;
            default:
                break;
        }

        return tType;
    }

    public static string GetSamllCostIcon(int costId)
    {
        string tType = string.Empty;

        // Counterpart of GetCostIcon that yields the same inline tags GetSmallIcon uses, keyed by
        // currency item ID instead of icon type.
        switch (costId)
        {
            case ECurrencyItemID.eGold:
                tType = "[gold]";
                break;
            case ECurrencyItemID.honourCoin:
                tType = "[mlost]";
                break;
            case ECurrencyItemID.ePvpMoney:
                tType = "[mpvp]";
                break;
            case ECurrencyItemID.eRaidStone:
                tType = "[mraid]";
                break;
            case ECurrencyItemID.eCoin:
                tType = "[coin]";
                break;
            case ECurrencyItemID.eGuildDedicate:
                tType = "[GD]";
                break;
            case ECurrencyItemID.eGuildLiveness:
                tType = "[GL]";
                break;
            default:
                break;
        }

        return tType;
    }
    #endregion

    #region From Rucksack
    /// <summary>
    /// 获取仓库中道具数量
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public static int GetBankNum(int _ID)
    {
        // Reports the count of the first bag slot with this ID only. GetUseItemNumData, by
        // contrast, sums every slot with the ID.
        UseItemInfo tInfo = GetBankItemInfo(_ID);
        if (null == tInfo)
        {
            return 0;
        }
        return tInfo.Count;
    }

    /// <summary>
    /// 获取 道具BagList索引值
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns>返回-1表示该道具不存在背包中</returns>
    public static int GetBankSlot(int _ID)
    {
        // Slot of the first match in ItemBagData enumeration order, or -1 when there is no match.
        UseItemInfo tInfo = GetBankItemInfo(_ID);
        if (null == tInfo)
        {
            return -1;
        }
        return tInfo.BagSlot;
    }

    /// <summary>
    /// 取得仓库中的Include
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public static UseItemInfo GetBankItemInfo(int _ID)
    {
        UseItemInfo tInfo = null;
        // Linear scan in which the first match in enumeration order wins. Null means the ID is not
        // in the bag.
        foreach (var item in PlayerInfomation.Instance.ItemBagData)
        {
            if (item.Value.ID == _ID)
            {
                tInfo = item.Value;
                break;
            }
        }
        return tInfo;
    }
    #endregion

    #region Conversion Number
    /// <summary>
    /// 更新货币转换系统花钱数量
    /// </summary>
    /// <param name="_Type"></param>
    /// <param name="_CurrNum"></param>
    /// <returns></returns>
    public static int ResetConversionCostMoney(ConversionType _Type, int _CurrNum)
    {
        // Collects Num to NeedGold for the rows of the given type and returns the cost stored for
        // _CurrNum. When _CurrNum has no row, the largest NeedGold of that type is returned; for
        // example, rows 1→10, 2→20 and 3→50 give 50 for the 7th purchase. A type with no rows
        // gives 0.
        Dictionary<int, ConversionNumChangeData> tDic = DataManager.Instance.ConversionNumChangeData;

        Dictionary<int, int> tTemp = new Dictionary<int, int>();
        int tCost = 0;
        foreach (var item in tDic)
        {
            ConversionNumChangeData tData = item.Value;
            if (tData.Type == _Type.Get())
            {
                // Dictionary.Add throws ArgumentException when two rows of the same type share a
                // Num, so Num must be unique within each type.
                tTemp.Add(tData.Num, tData.NeedGold);
                if (tData.NeedGold >= tCost)
                {
                    tCost = tData.NeedGold;
                }
            }
        }

        if (tTemp.ContainsKey(_CurrNum))
        {
             tCost = tTemp[_CurrNum];
        }
        return tCost;
    }
    #endregion


    #region 日常任务
    public static string GetMissionName(SDailyMissionTrackInfo info)
    {
        // Indexes DayMissionData directly, so missionId must be in the table.
        DayMissionData tKeyData = DataManager.Instance.DayMissionData[info.missionId];
        string tString = string.Empty;

        string tOriginal = tKeyData.Description;
        tString = tOriginal;
        // For a template with {1}, an objectID of 0 puts "any" in {0}. Track types 1, 4, 6, 7 and
        // 8 resolve a level name and type 2 a skill name, each falling back to the ID as text,
        // with Count in {1}. Any other track type keeps the raw description.
        if (tKeyData.Description.Contains("{1}"))
        {
            if (info.objectID == 0)
            {
                tString = string.Format(tOriginal, "any", info.Count);
            }
            else if (info.trackType == 1
                || info.trackType == 4
                || info.trackType == 6
                || info.trackType == 7
                || info.trackType == 8)
            {
                int tKey = info.objectID;
                string tName = tKey.ToString();
                if (DataManager.Instance.LevelData.ContainsKey(tKey))
                {
                    tName = DataManager.Instance.LevelData[tKey].Name;
                    tString = string.Format(tOriginal, tName, info.Count);
                }
                else
                {
                    tString = string.Format(tOriginal, tName, info.Count);
                }
            }
            else if (info.trackType == 2)
            {
                int tKey = info.objectID;
                string tName = tKey.ToString();
                if (DataManager.Instance.SkillData.ContainsKey(tKey))
                {
                    tName = DataManager.Instance.SkillData[tKey].Name;
                    tString = string.Format(tOriginal, tName, info.Count);
                }
                else
                {
                    tString = string.Format(tOriginal, tName, info.Count);
                }
            }
        }
        else if (tKeyData.Description.Contains("{0}"))
        {            
            // For a template with {0} but no {1}, track type 18 shows the player's VIP level and
            // every other track type shows Count.
            if (info.trackType == 18)
            {
                tString = string.Format(tOriginal, PlayerInfomation.Instance.VIPLevel);
            }
            else
            {
                tString = string.Format(tOriginal, info.Count);
            }
        }
        return tString;
    }

    public static bool MissionRewardstate()
    {
        // True when any tracked mission other than the sendHope100 track type has state 4. The
        // loop stops at the first hit.
        bool tState = false;
        foreach (var item in PlayerInfomation.Instance.DailyMissionInfo)
        {
            SDailyMissionTrackInfo tInfo = item.Value;
            if (GameEnum.MissionTrackType_sendHope100 == tInfo.trackType)
            {
                continue;
            }
            if (tInfo.state == 4)
            {
                tState = true;
                break;
            }

        }
        return tState;
    }
    #endregion

    #region Give Card Role
    /// <summary>
    /// 保留使用卡卡牌前状况
    /// </summary>
    public static void SaveOldCard()
    {
        // Cleared and refilled from CardData. When two cards share a data Id, only the first in
        // enumeration order is kept.
        m_OldCard.Clear();
        foreach (var item in PlayerInfomation.Instance.CardData.Values)
        {
            CardInfo tCard = item;
            if (!m_OldCard.ContainsKey(tCard.Data.Id))
            {
                m_OldCard.Add(tCard.Data.Id, tCard);
            }
        }
    }
    #endregion

    #region Achievement
    /// <summary>
    /// 统计可领取的成就数量
    /// </summary>
    /// <returns></returns>
    public static int GetAchievementState()
    {
        int tNum = 0;
        // Counts achievements whose flag is false, whose IsShow is not 0, and whose CriteriaType
        // is neither 34 nor 35. AchivementData is indexed without a check, so every flag key must
        // exist in it.
        foreach (var item in PlayerInfomation.Instance.AchievementRewardFlag)
        {
            AchievementData tData = DataManager.Instance.AchivementData[item.Key];
            if (tData.IsShow == 0)
            {
                continue;
            }
            if (tData.CriteriaType != 34 && tData.CriteriaType != 35 && !item.Value)
            {
                tNum++;
            }
        }
        return tNum;
    }
    #endregion

    #region level
    /// <summary>
    /// 玩家等级信息
    /// </summary>
    /// <returns></returns>
    public static string InittxtFormatPlayerLevel(int _Level)
    {
        // Uses UI_LV_1 once the player's level reaches _Level and UI_LV_2 below it. The equipment
        // and card versions compare the item's own level in the same way.
        if (PlayerInfomation.Instance.Level >= _Level)
        {
            return string.Format(StringLoc.Loc("UI_LV_1"), _Level);
        }
        return string.Format(StringLoc.Loc("UI_LV_2"), _Level);
    }

    public static string InittxtFormatEquipmentLevel(int _Level, EquipmentInfo _Info)
    {
        if (_Info.Level >= _Level)
        {
            return string.Format(StringLoc.Loc("UI_LV_1"), _Level);
        }
        return string.Format(StringLoc.Loc("UI_LV_2"), _Level);
    }

    public static string InittxtFormatCardLevel(int _Level, CardInfo _Info)
    {
        if (_Info.Level >= _Level)
        {
            return string.Format(StringLoc.Loc("UI_LV_1"), _Level);
        }
        return string.Format(StringLoc.Loc("UI_LV_2"), _Level);
    }
    #endregion

    #region cost money

    public static string InittxtFormatMoney(int _Cost, SmallIconType _type)
    {
        // Uses UI_Cost_1 as the affordable template and UI_Cost_2 as the one for too little money.
        return InittxtFormat(_Cost, _type, StringLoc.Loc("UI_Cost_1"), StringLoc.Loc("UI_Cost_2"));
    }

    /// <summary>
    /// 货币显示
    /// </summary>
    /// <param name="_Cost"></param>
    /// <param name="_type"></param>
    /// <returns></returns>
    public static string InittxtFormat(int _Cost, SmallIconType _type,string _A,string _B)
    {
        int tMoney = 0;

        tMoney = PlayerInfoDataTool.GetMoney(_type);

        // Picks _A when the balance from GetMoney covers _Cost and _B otherwise, and both
        // templates get {0} cost and {1} tag. For example, 150 coin against a cost of 200 uses _B,
        // and a cost of exactly 150 uses _A.
        if (tMoney >= _Cost)
        {
            return string.Format(_A, _Cost, GetSmallIcon(_type));
        }
        return string.Format(_B, _Cost, GetSmallIcon(_type));
    }

    #endregion

    /// <summary>
    /// 当前邮件是否需要公会
    /// </summary>
    /// <param name="_SmailInfo"></param>
    /// <returns></returns>
    public static bool IsMailRewardNeedGuild(SMailInfo _SmailInfo)
    {
        bool tFlag = false;
        // True when any attached item has one of the three listed IDs. Each element is cast to
        // SItemInfo, so itemVec must hold only that type.
        for (int i = 0; i < _SmailInfo.itemVec.Count; ++i)
        {
            SItemInfo tItemInfo = (SItemInfo)_SmailInfo.itemVec[i];
            if (tItemInfo.ID == 100017 ||
                tItemInfo.ID == 100016 ||
                tItemInfo.ID == 100015)
            {
                tFlag = true;
                break;
            }
        }
        return tFlag;
    }

    #region mail
    /// <summary>
    ///  统计是否有新邮件
    /// </summary>
    /// <returns></returns>
    public static int NewMailNum()
    {
        int tNum = 0;
        foreach (var item in PlayerInfomation.Instance.Mails)
        {
            SMailInfo tInfo = item.Value;
            // Counts mails whose state reads 0; IsHaveNewMail is true when this count is above
            // zero.
            if (tInfo.state.Get() == 0)
            {
                tNum++;
            }
        }
        return tNum;
    }

    public static bool IsHaveNewMail()
    {
        return NewMailNum() > 0;
    }

    public static string GetMailTitle(SMailInfo pSMailInfo)
    {
        // Row 0's title is the default. For mail type 0, the JSON "type" value picks a MailData
        // row when one exists. Every other mail type uses the inbox title from StringLoc.
        string strTitle = DataManager.Instance.MailData[0].Title;
        if (pSMailInfo.type.Get() == 0)
        {
            JSONObject result = JSONConvert.DeserializeObject(pSMailInfo.content);
            if (result.ContainsKey("type"))
            {
                int tType = Int32.Parse(result["type"].ToString().Trim());
                if (DataManager.Instance.MailData.ContainsKey(tType))
                {
                    strTitle = DataManager.Instance.MailData[tType].Title;
                }
            }
        }
        else
        {
            strTitle = StringLoc.Loc("mInboxTitle");
        }
        return strTitle;
    }

    public static string GetSystemFrom(SMailInfo pSMailInfo)
    {
        // Ignores its argument and returns the localized system sender text.
        string strFrom = StringLoc.Loc("tFromSystem");
        return strFrom;
    }

    public static string GetSystemMailContent(SMailInfo pSMailInfo)
    {
        // Starts from row 0's content and replaces it when the JSON "type" names a known row. A
        // row with Num 0 or a null p array uses its Content as is; otherwise Num placeholder
        // values are built. In that case p[i] picks the rule ParseMail uses to resolve each value.
        string strContent = DataManager.Instance.MailData[0].Content;
        JSONObject result = JSONConvert.DeserializeObject(pSMailInfo.content);
        if (result.ContainsKey("type"))
        {
            try
            {
                int tType = Int32.Parse(result["type"].ToString().Trim());
                if (DataManager.Instance.MailData.ContainsKey(tType))
                {
                    MailData tMailData = DataManager.Instance.MailData[tType];
                    string tContent = tMailData.Content;
                    int tNum = tMailData.Num;
                    if (tNum == 0 || tMailData.p == null)
                    {
                        strContent = tMailData.Content;
                    }
                    else
                    {
                        // Types 47, 52, 53, 54 and 55 read named JSON keys. Every other type reads
                        // "p1", "p2" and so on in order; for example, Num 2 reads "p1" with rule
                        // p[0] and "p2" with rule p[1].
                        string[] tDynamicValue = new string[tNum];
                        //公会副本挑战结算奖励
                        if (tType == 47)
                        {
                             tDynamicValue[0] = ParseMail(tMailData.p[0], "GuildPveMapId", result);
                             tDynamicValue[1] = ParseMail(tMailData.p[1], "Rankings", result);
                             tDynamicValue[2] = ParseMail(tMailData.p[2], "Dedicate", result);
                        }
                        else if(tType == 52) //英雄有新的宝箱奖励可以领取
                        {
                            tDynamicValue[0] = ParseMail(tMailData.p[0], "GuildPveMapId", result);
                        }
                        else if (tType == 53)
                        {
                            tDynamicValue[0] = ParseMail(tMailData.p[0], "GuildName", result);
                            tDynamicValue[1] = ParseMail(tMailData.p[1], "OperateBy", result);
                        }
                        else if (tType == 54)
                        {
                            tDynamicValue[0] = ParseMail(tMailData.p[0], "GuildName", result);
                        }
                        else if (tType == 55)
                        {
                            tDynamicValue[0] = ParseMail(tMailData.p[0], "GuildName", result);
                        }
                        else
                        {
                            for (int i = 0; i < tDynamicValue.Length; ++i)
                            {
                                tDynamicValue[i] = ParseMail(tMailData.p[i], "p" + (i + 1), result);
                            }
                        }
                        // string.Format gets exactly as many values as were built, for 1 to 4. A
                        // Num above 4 leaves strContent at row 0's content.
                        if (tDynamicValue.Length == 1)
                        {
                            strContent = string.Format(tContent, tDynamicValue[0]);
                        }
                        else if (tDynamicValue.Length == 2)
                        {
                            strContent = string.Format(tContent, tDynamicValue[0], tDynamicValue[1]);
                        }
                        else if (tDynamicValue.Length == 3)
                        {
                            strContent = string.Format(tContent, tDynamicValue[0], tDynamicValue[1], tDynamicValue[2]);
                        }
                        else if (tDynamicValue.Length == 4)
                        {
                            strContent = string.Format(tContent, tDynamicValue[0], tDynamicValue[1], tDynamicValue[2], tDynamicValue[3]);
                        }
                    }
                }
            }
            catch(Exception)
            {
                // Any exception raised while parsing the type, resolving values or formatting logs
                // the raw content and falls back to row 0's content.
                Debug.LogError("Error:" + pSMailInfo.content);
                strContent=DataManager.Instance.MailData[0].Content;
            }
        }
        else
        {
            // Content without a "type" key keeps row 0's content and logs the raw text.
            Debug.LogError("can find Type"+pSMailInfo.content);
        }
        return strContent;
    }

    static string  ParseMail(int type ,string index ,JSONObject result)
    {
        string tResult = string.Empty;
        // Rule 1 copies the JSON text, 2 gives a level name, 3 a card name, 4 an equipment name, 5
        // an item name and 6 a monster's card name. Any other rule gives an empty string.
        if (type == 1)
        {
            tResult = ParseMailContent(type, index, result);
        }
        else if (type == 2)
        {
            tResult = ParseMailMapName(type, index, result);
        }
        else if (type == 3)
        {
            tResult = ParseMailCardName(type, index, result);
        }
        else if (type == 6)
        {
            tResult = ParseMailRaidName(type, index, result);
        } 
        else if (type == 4)
        {
            tResult = ParseMailEquipmentName(type, index, result);
        }
        else if (type == 5)
        {
            tResult = ParseMailProName(type, index, result);
        }
        return tResult;
    }

    static string ParseMailContent(int pID, string index, JSONObject result)
    {
        string strContent = string.Empty;
        // A missing key gives an empty string; otherwise the JSON value's ToString text is used
        // unchanged.
        if (result.ContainsKey(index))
        {
            strContent = result[index].ToString();
        }
        return strContent;
    }

    static string ParseMailMapName(int pID, string index, JSONObject result)
    {
        string strContent = string.Empty;
        if (result.ContainsKey(index))
        {
            // The value is parsed as an int. An ID missing from LevelData yields a visible error
            // string instead of an empty one, while a missing key still gives an empty string.
            int tID = Int32.Parse(result[index].ToString());
            if (DataManager.Instance.LevelData.ContainsKey(tID))
            {
                LevelData tInfo = DataManager.Instance.LevelData[tID];
                strContent = tInfo.Name;
            }
            else
            {
                strContent = "Error Map ID";
            }
        }
        return strContent;
    }

    static string ParseMailCardName(int pID, string index, JSONObject result)
    {
        string strContent = string.Empty;
        if (result.ContainsKey(index))
        {
            int tID = Int32.Parse(result[index].ToString());
            if (DataManager.Instance.CardData.ContainsKey(tID))
            {
                CardData tInfo = DataManager.Instance.CardData[tID];
                strContent = tInfo.Name;
            }
            else
            {
                strContent = "Error Card ID:" + tID;
            }
        }
        return strContent;
    }

    static string ParseMailRaidName(int pID, string index, JSONObject result)
    {
        string strContent = string.Empty;
        if (result.ContainsKey(index))
        {
            // Tries the ID as a monster ID first and uses that monster's card name. When either
            // lookup misses, it retries the same ID as a card ID, and returns an empty string if
            // that misses too.
            int tID = Int32.Parse(result[index].ToString());
            if (DataManager.Instance.MonsterData.ContainsKey(tID))
            {
                int tCardID=DataManager.Instance.MonsterData[tID].CardID;
                if (DataManager.Instance.CardData.ContainsKey(tCardID))
                {
                    strContent = DataManager.Instance.CardData[tCardID].Name;
                    return strContent;
                }
            }
            if (DataManager.Instance.CardData.ContainsKey(tID))
            {
                return  DataManager.Instance.CardData[tID].Name;
            }
        }
        return strContent;
    }

    static string ParseMailEquipmentName(int pID, string index, JSONObject result)
    {
        string strContent = string.Empty;
        if (result.ContainsKey(index))
        {
            int tID = Int32.Parse(result[index].ToString());
            if (DataManager.Instance.EquipmentData.ContainsKey(tID))
            {
                EquipmentData tInfo = DataManager.Instance.EquipmentData[tID];
                strContent =tInfo.Name;
            }
            else
            {
                strContent = "Error Card ID";
            }
        }
        return strContent;
    }

    static string ParseMailProName(int pID, string index, JSONObject result)
    {
        string strContent = string.Empty;
        if (result.ContainsKey(index))
        {
            int tID = Int32.Parse(result[index].ToString());
            // There is no ContainsKey check before indexing ItemData, so the parsed ID must exist
            // in ItemData.
            UseItemData tInfo = DataManager.Instance.ItemData[tID];
            strContent = tInfo.Name;
        }
        return strContent;
    }

    #endregion

    /// <summary>
    /// 材料查找获取标题
    /// </summary>
    /// <param name="_ID"></param>
    /// <param name="_Type"></param>
    /// <returns></returns>
    public static string FindWayTitle(int _ID, FindWayType _Type)
    {
        string tTitle = string.Empty;
        // The source ID is resolved up front but is used only by map types 1 to 4, whose titles
        // come from FindWay_MapConvert. Types 12, 14 and 15 return fixed strings without
        // StringLoc, and unknown types return an empty string.
        int tMapID = FindWayData(_ID, _Type);
        switch (_Type.Get())
        {
            case 10:
                tTitle = StringLoc.Loc("UI_SearchInDaily");
                break;
            case 12:
                tTitle = "Type: FindWayType.GPVE";
                break;
            case 9:
                tTitle = StringLoc.Loc("UI_SearchInGshop");
                break;
            case 14:
                tTitle = "UI_SearchInGuildBoss";
                break;
            case 8:
                tTitle = StringLoc.Loc("UI_SearchInLsShop");
                break;

            case 1:
                tTitle = FindWay_MapConvert(tMapID);
                break;
            case 2:
                tTitle = FindWay_MapConvert(tMapID);
                break;
            case 3:
                tTitle = FindWay_MapConvert(tMapID);
                break;
            case 4:
                tTitle = FindWay_MapConvert(tMapID);
                break;
            case 7:
                tTitle = StringLoc.Loc("UI_SearchInPVPShop");
                break;
            case 5:
                tTitle = StringLoc.Loc("UI_SearchInRaidBoss");
                break;
            case 11:
                tTitle = StringLoc.Loc("UI_SearchInSummon");
                break;
            case 15:
                tTitle = "UI_SearchInV15";
                break;
            case 13:
                tTitle = StringLoc.Loc("UI_SearchInVipShop");
                break;
            case 6:
                tTitle = StringLoc.Loc("UI_SearchInRaidShop");
                break;
            default:
                break;
        }
        return tTitle;
    }

    /// <summary>
    /// 【刷新当前道具或者卡牌数据】材料查找获取ID
    /// </summary>
    /// <param name="_ID"></param>
    /// <param name="_Type"></param>
    /// <returns></returns>
    public static int FindWayData(int _ID, FindWayType _Type)
    {
        // Returns 0 when the material has no SearchMaterialData row or no source for the type;
        // otherwise it returns the ID stored for that type.
        if (!DataManager.Instance.SearchMaterialData.ContainsKey(_ID))
        {
            return 0;
        }
        SearchMaterialData tData = DataManager.Instance.SearchMaterialData[_ID];

        if (!HaveFindWay(tData, _Type))
        {
            return 0;
        }
        int tID=FindWayDataID(tData, _Type);
        return tID;
    }

    /// <summary>
    /// 【刷新当前道具或者卡牌数据】便捷弄地方
    /// </summary>
    /// <param name="_ID"></param>
    /// <param name="_Type"></param>
    /// <returns></returns>
    public static bool HaveFindWay(int _ID, FindWayType _Type)
    {
        if (!DataManager.Instance.SearchMaterialData.ContainsKey(_ID))
        {
            return false;
        }
        SearchMaterialData tData = DataManager.Instance.SearchMaterialData[_ID];
        // Runs the same lookup as FindWayData but reports only whether the stored ID is non-zero.
        if (HaveFindWay(tData,_Type))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否有材料查找
    /// </summary>
    /// <param name="findwayData"></param>
    /// <param name="_Type"></param>
    /// <returns></returns>
    public static bool HaveFindWay(SearchMaterialData findwayData, FindWayType _Type)
    {
        // An ID of 0 serves as the no-source marker, so a source actually stored as 0 reads as
        // absent.
        if (0 == FindWayDataID(findwayData, _Type))
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// 【刷新当前道具或者卡牌数据】材料查找活动Key值获取ID
    /// </summary>
    /// <param name="findwayData"></param>
    /// <param name="_Type"></param>
    /// <returns></returns>
    public static int FindWayDataID(SearchMaterialData findwayData,FindWayType _Type)
    {
        // Types 1 to 4 read MapList slots 0 to 3. The type test and ContainsKey share one
        // condition, so a missing slot falls through every later branch to the final return 0.
        if (_Type.Get() == 10)
        {
            return findwayData.Daily;
        }
        else if (_Type.Get() == 12)
        {
            return findwayData.GPVE;
        }
        else if (_Type.Get() == 9)
        {
            return findwayData.Gshop;
        }
        else if (_Type.Get() == 14)
        {
            return findwayData.GuildBOSS;
        }
        else if (_Type.Get() == 8)
        {
            return findwayData.Lsshop;
        }
        else if (_Type.Get() == 1 && findwayData.MapList.ContainsKey(0))
        {
            return findwayData.MapList[0];
        }
        else if (_Type.Get() == 2 && findwayData.MapList.ContainsKey(1))
        {
            return findwayData.MapList[1];
        }
        else if (_Type.Get() == 3 && findwayData.MapList.ContainsKey(2))
        {
            return findwayData.MapList[2];
        }
        else if (_Type.Get() == 4 && findwayData.MapList.ContainsKey(3))
        {
            return findwayData.MapList[3];
        }
        else if (_Type.Get() == 7)
        {
            return findwayData.PVPshop;
        }
        else if (_Type.Get() == 5)
        {
            return findwayData.RAIDBOSS;
        }
        else if (_Type.Get() == 11)
        {
            return findwayData.Summon;
        }
        else if (_Type.Get() == 15)
        {
            return findwayData.V15;
        }
        else if (_Type.Get() == 13)
        {
            return findwayData.VipShop;
        }
        else if (_Type.Get() == 6)
        {
            return findwayData.RAIDshop;
        }
        return 0;
    }

    static string FindWay_MapConvert(int _ID)
    {
        // Event maps get their base event name placed directly before the map name, with no
        // separator added.
        if (MapTool.IsEventMap(_ID))
        {
            return MapTool.BaseEventName(_ID) + MapTool.MapName(_ID);
        }
        return MapTool.MapName(_ID);
    }

    #region Unlock system
  
    public static bool OpenMission()
    {
        // Each Open* check passes once the player's level reaches its GameEnum threshold. Below
        // it, a popup names that level and the method returns false.
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_Mission_LEVEL)
        {
            return true;
        }
        string tLevel = string.Format(StringLoc.Loc("tTip_LockMissionForLevel"), GameEnum.OPEN_Mission_LEVEL);
        PanelManagerCtrl.ShowPopup(tLevel, null);
        return false;
    }

    public static bool OpenLostisLand()
    {
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_LostIsland_LEVEL)
        {
            return true;
        }
        string tLevel = string.Format(StringLoc.Loc("tTip_LockLostIslandForLevel"), GameEnum.OPEN_LostIsland_LEVEL);
        PanelManagerCtrl.ShowPopup(tLevel, null);
        return false;
    }

    public static bool OpenBoss()
    {
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_BOSS_LEVEL)
        {
            return true;
        }
        string tLevel = string.Format(StringLoc.Loc("tTip_LockBossMapForLevel"), GameEnum.OPEN_BOSS_LEVEL);
        PanelManagerCtrl.ShowPopup(tLevel, null);
        return false;
    }

    public static bool OpenPVP()
    {
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_PVP_LEVEL)
        {
            return true;
        }
        string tLevel = string.Format(StringLoc.Loc("tTip_LockPVPForLevel"), GameEnum.OPEN_PVP_LEVEL);
        PanelManagerCtrl.ShowPopup(tLevel, null);
        return false;
    }

    public static bool OpenGuild()
    {
        // Unlike the other unlock checks, this one returns false below the threshold without
        // showing a popup.
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_Guild_LEVEL)
        {
            return true;
        }
        return false;
    }

    public static bool OpenEvent()
    {
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_EVENT_LEVEL)
        {
            return true;
        }
        string tLevel = string.Format(StringLoc.Loc("tTip_LockEventMapForLevel"), GameEnum.OPEN_EVENT_LEVEL);
        PanelManagerCtrl.ShowPopup(tLevel, null);
        return false;
    }

    public static bool OpenMine()
    {
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_Mine_LEVEL)
        {
            return true;
        }
        string tLevel = string.Format(StringLoc.Loc("tTip_LockMineForLevel"), GameEnum.OPEN_Mine_LEVEL);
        PanelManagerCtrl.ShowPopup(tLevel, null);
        return false;
    }
    #endregion



    public static string LeftTime02(int pTime)
    {
        string tStr = string.Empty;
        // Shows total minutes and remaining seconds; for example, 1 h 5 min 7 s shows 65 and 7. A
        // span of zero or less shows 0 and 0.
        TimeSpan tSpan = SyncTime.GetLeftTime(pTime);
        if (tSpan.TotalMilliseconds <= 0)
        {
            return string.Format(StringLoc.Loc("tLeftTime02"), 0, 0);
        }
        tStr = string.Format(StringLoc.Loc("tLeftTime02"), (int)tSpan.TotalMinutes, tSpan.Seconds);
        return tStr;
    }

    public static string LeftTime03(long pTime)
    {
        string tStr = string.Empty;
        TimeSpan tSpan = SyncTime.GetLeftTime(pTime);
        if (tSpan.TotalMilliseconds <= 0)
        {
            return string.Format(StringLoc.Loc("tLeftTime03"), 0, 0, 0);
        }
        // TotalDays must exceed 1, so exactly 24 hours goes to the hour template as 24, 0, 0. Over
        // one day, 2 days 3 h 4 min shows 2, 3, 4. Both remaining branches format total hours,
        // minutes and seconds, so 90 minutes shows 1, 30 and the seconds.
        if (tSpan.TotalDays > 1)
        {
            tStr = string.Format(StringLoc.Loc("tLeftTimeDay03"), (int)tSpan.TotalDays, tSpan.Hours, tSpan.Minutes);
        }
        else if (tSpan.TotalHours > 1)
        {
            tStr = string.Format(StringLoc.Loc("tLeftTimeHour03"), (int)tSpan.TotalHours, tSpan.Minutes, tSpan.Seconds);
        }
        else
        {
            tStr = string.Format(StringLoc.Loc("tLeftTimeHour03"), (int)tSpan.TotalHours, tSpan.Minutes, tSpan.Seconds);
        }
        return tStr;
    }

    public static string LeftTime03_Hour(int pTime)
    {
        string tStr = string.Empty;
        TimeSpan tSpan = SyncTime.GetLeftTime(pTime);
        if (tSpan.TotalMilliseconds <= 0)
        {
            return string.Format(StringLoc.Loc("tLeftTime03"), 0, 0, 0);
        }
        // Every positive span uses tLeftTime03 with total hours, so days fold into hours; for
        // example, 2 days 3 h 4 min 5 s shows 51, 4, 5.
        if (tSpan.TotalDays > 1)
        {
            tStr = string.Format(StringLoc.Loc("tLeftTime03"), (int)tSpan.TotalHours, tSpan.Minutes, tSpan.Seconds);
        }
        else if (tSpan.TotalHours > 1)
        {
            tStr = string.Format(StringLoc.Loc("tLeftTime03"), (int)tSpan.TotalHours, tSpan.Minutes, tSpan.Seconds);
        }
        else
        {
            tStr = string.Format(StringLoc.Loc("tLeftTime03"), (int)tSpan.TotalHours, tSpan.Minutes, tSpan.Seconds);
        }
        return tStr;
    }

    /// <summary>
    /// 详细时间表示
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string DetailTimeToString(long time)
    {
        // Treats time as seconds since the Unix epoch with DateTimeKind.Unspecified and no
        // time-zone conversion. The template receives month, day, year, hour, minute and second in
        // that order.
        DateTime tOld = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified).AddSeconds(time);
        string str = string.Format(StringLoc.Loc("fDetailLastLoginTime"), tOld.Month, tOld.Day, tOld.Year, tOld.Hour, tOld.Minute, tOld.Second);
        return str;
    }

    /// <summary>
    /// 刪除當前挖礦
    /// </summary>
    public static void SendGiveUpSearchMine(MineHoleSimpleInfo Info)
    {
        if (Info == null)
        {
            return;
        }
        // Sends only the server request; MineinfoSimpleVec is left as it is, and a null info sends
        // nothing.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.releaseMineExploreProtect(Info.mineID));
    }
    

    /// <summary>
    /// 獲取所有數據
    /// </summary>
    public static void SendAllMineData()
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMyAllMineData());
    }

    //移除矿脉，通知界面刷新
    public static void RemoveMineInfo(long mineID)
    {
        if (PlayerInfomation.Instance.MineinfoSimpleVec != null)
        {
            // Removes the first entry with this ID and passes that entry to MenuObject. Breaking
            // right after RemoveAt stops the loop from running on with cnt taken before the list
            // shrank.
            for (int i = 0, cnt = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < cnt; i++)
            {
                MineHoleSimpleInfo tInfo = (MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i];
                if (tInfo.mineID == mineID)
                {
                    PlayerInfomation.Instance.MineinfoSimpleVec.RemoveAt(i);
                    //通知菜单刷新界面
                    MenuObject.Instance.On_UpdateMineHoleSimpleInfo(OperationResponse.Remove, tInfo);
                    break;
                }
            }
        }
    }

    //清除在搜索的矿脉
    public static void RemoveSearchMine()
    {
        // Copies the list first because RemoveMineInfo deletes from MineinfoSimpleVec while the
        // second loop runs. Iterating the copy keeps indices and count valid.
        List<MineHoleSimpleInfo> tList = new List<MineHoleSimpleInfo>();
        for (int i = 0, cnt = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < cnt; i++)
        {
            tList.Add((MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i]);
        }
        for (int i = 0, cnt = tList.Count; i < cnt; i++)
        {
            MineHoleSimpleInfo tInfo = tList[i];
            // A mine whose cardinfo holds no iteminfos gets an abortMine request with false and is
            // then removed locally.
            if (tInfo.cardinfo.iteminfos.Count == 0)
            {
                Debug.LogError("Remove MIne:" + tInfo.mineOwnerNick + "tInfo.isMineValild:" + tInfo.isMineValild);
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(tInfo.mineID, false));
                RemoveMineInfo(tInfo.mineID);
            }
        }
    }
    
    //清除不为自己的矿脉
    public static void AbortBattleMine()
    {
        List<MineHoleSimpleInfo> tList = new List<MineHoleSimpleInfo>();
        for (int i = 0, cnt = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < cnt; i++)
        {
            tList.Add((MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i]);
        }
        for (int i = 0, cnt = tList.Count; i < cnt; i++)
        {
            MineHoleSimpleInfo tInfo = tList[i];
            // Every mine whose owner nick differs from the player's is aborted and removed. Inside
            // this branch the second abortMine argument is computed as equality of the two nicks,
            // so it is false.
            if (tInfo.mineOwnerNick != PlayerInfomation.Instance.NickName)
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(tInfo.mineID, tInfo.mineOwnerNick == PlayerInfomation.Instance.NickName));
                RemoveMineInfo(tInfo.mineID);
            }
        }
    }


    /// <summary>
    /// Static auto-property, so the value is shared process-wide; ClearPlayerInfomation does not
    /// reset it.
    /// </summary>
    public static vectoPvPOpponentInfos OpponentInfo { set; get; }

    public static bool isMineValild(MineHoleSimpleInfo tInfo)
    {
        // Valid only when the flag equals 1; any other value counts as invalid.
        return tInfo.isMineValild == 1;
    }

    public static bool isSelfMine(MineHoleSimpleInfo Info)
    {
        // An empty owner list counts as the player's own mine. Otherwise the result is true when
        // mineOwnerNick equals the last entry of allOwnerList.
        if (Info.allOwnerList.Count == 0)
        {
            return true;
        }
        else if ((Info.mineOwnerNick.Equals(Info.allOwnerList[Info.allOwnerList.Count - 1])))
        {
            return true;
        }
        return false;
    }

    //放弃挖掘
    public static void AbortMine(long pMineID)
    {
        // Uses a copy for the same reason as RemoveSearchMine. Each matching entry sends one abort
        // and removes one entry, with the second argument true when the player's nick owns the
        // mine.
        List<MineHoleSimpleInfo> tList = new List<MineHoleSimpleInfo>();
        for (int i = 0, cnt = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < cnt; i++)
        {
            tList.Add((MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i]);
        }
        for (int i = 0, cnt = tList.Count; i < cnt; i++)
        {
            MineHoleSimpleInfo tInfo = tList[i];
            if (tInfo.mineID == pMineID)
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(tInfo.mineID, tInfo.mineOwnerNick == PlayerInfomation.Instance.NickName));
                RemoveMineInfo(tInfo.mineID);
            }
        }
    }

    /// <summary>
    /// 获取Buff增益文字显示
    /// </summary>
    /// <param name="buflist"></param>
    /// <returns></returns>
    public static string GetBuffText(mapIntInt buflist)
    {
        // Null gives an empty string. Otherwise the result is "+", then one localized fragment per
        // key 1 to 4, each followed by a space, wrapped in [b41010] and [-]. For example, {1:5,
        // 3:2} gives "+", the tBuffShui text with 5, a space, the tBufffeng text with 2, and a
        // space. Unknown keys add only the space.
        if (null == buflist)
        {
            return string.Empty;
        }
        string str = string.Empty;
        mapIntInt tMap = buflist;
        // The "+" is written once, before the first entry, and never for an empty map.
        bool tIsPlus = false;
        foreach (var item in tMap)
        {
            if (!tIsPlus)
            {
                tIsPlus = true;
                str += "+";
            }

            int tKey = item.Key;
            int tValue = item.Value;
            Debug.LogError("Buff: key:" + tKey + " tValue:" + tValue);
            switch (tKey)
            {
                case 1:
                    str += string.Format(StringLoc.Loc("tBuffShui"), tValue);
                    break;
                case 2:
                    str += string.Format(StringLoc.Loc("tBuffhuo"), tValue);
                    break;
                case 3:
                    str += string.Format(StringLoc.Loc("tBufffeng"), tValue);
                    break;
                case 4:
                    str += string.Format(StringLoc.Loc("tBufftu"), tValue);
                    break;
                default:
                    break;
            }
            str += " ";
        }
        return "[b41010]" + str + "[-]";
    }

    #region FreeCrystal
    public static void OnNoEnoughCoinLinshi()
    {
        // Shows error 36's localized text with a button that opens TouchStone_Dlg on OK. Unlike
        // OnNoEnoughCoin, it leaves the current dialog open.
        EServerErrorType tError = new EServerErrorType(36);
        PanelManagerCtrl.ShowConfirm(EServerErrorTypeLoc.GetLocalizedString(tError), StringLoc.Loc("tGetMoneyCoin"), StringLoc.Loc("OK"), new PopUpEndEvent(ShowTouchStonelingshi));
    }

    private static void ShowTouchStonelingshi(PopupEndResult Result)
    {
        if (Result == PopupEndResult.Ok)
        {
            PanelManagerCtrl.ShowDialog("TouchStone_Dlg");
        }
    }

    public static void OnNoEnoughCoin()
    {
        EServerErrorType tError = new EServerErrorType(36);
        PanelManagerCtrl.ShowConfirm(EServerErrorTypeLoc.GetLocalizedString(tError), StringLoc.Loc("tGetMoneyCoin"), StringLoc.Loc("OK"), new PopUpEndEvent(ShowTouchStone));
    }

    private static void ShowTouchStone(PopupEndResult Result)
    {
        if (Result == PopupEndResult.Ok)
        {
            // Closes the current dialog before opening TouchStone_Dlg.
            MenuObject.Instance.On_CloseDlg();
            PanelManagerCtrl.ShowDialog("TouchStone_Dlg");
        }
    }
    #endregion


    #region global message
    public static void OnNoEnoughGold()
    {
        // Uses the same pattern for error 37, leading to VIP_Panel after the current dialog is
        // closed.
        EServerErrorType tError = new EServerErrorType(37);
        PanelManagerCtrl.ShowConfirm(EServerErrorTypeLoc.GetLocalizedString(tError), 
             StringLoc.Loc("tGetMoneyGold"), StringLoc.Loc("OK"), new PopUpEndEvent(onLessGoldPopupOpenCharge));
    }

    private static void onLessGoldPopupOpenCharge(PopupEndResult Result)
    {
        if (Result == PopupEndResult.Ok)
        {
            MenuObject.Instance.On_CloseDlg();
            PanelManagerCtrl.BringIn("VIP_Panel", SwitchType.None);
        }
    }
    #endregion

    #region calc
    public static int FindCardMaxLevel()
    {
        // A card's level cap equals the player's level, and an equipment's cap equals the owning
        // card's level in FindEquipmentMaxLevel.
        return PlayerInfomation.Instance.Level;
    }

    public static int FindEquipmentMaxLevel(CardInfo _Info)
    {
        return _Info.Level;
    }
    #endregion


    #region Friend
    /// <summary>
    /// 好友需要接收
    /// </summary>
    /// <param name="PlayerId"></param>
    /// <returns></returns>
    public static bool CanFriendRecv(long PlayerId)
    {
        // Returns false for players not in GuildUseCardMap and for the player's own ID. Otherwise
        // it is true only when recvValue is above 0, the current time is still before recvTime,
        // and RecvHopeNum is below GetEnergyMax.
        if (!PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(PlayerId) || PlayerInfomation.Instance.CharacterID == PlayerId)
        {
            return false;
        }
        bool tHadValue = PlayerInfomation.Instance.GuildUseCardMap[PlayerId].recvValue > 0;
        bool tHadTime = SyncTime.GetSystemTimeLong() < PlayerInfomation.Instance.GuildUseCardMap[PlayerId].recvTime;
        bool tHadMax = PlayerInfomation.Instance.RecvHopeNum < GameEnum.GetEnergyMax;

        bool tFlag = tHadValue && tHadTime && tHadMax;
        return tFlag;
    }

    /// <summary>
    /// 公会活跃比率
    /// </summary>
    /// <returns></returns>
    public static int GuildLivenessRat()
    {        
        // Defaults to 20. When ClanData has a key equal to today's guild level, the method scans
        // for the row whose Level field matches and returns its Member value. The key test and the
        // Level scan are separate lookups.
        int tRat=20;
        if (DataManager.Instance.ClanData != null && DataManager.Instance.ClanData.ContainsKey(PlayerInfomation.Instance.TodayGuildLevel))
        {
            ClanData tData = null;
            foreach (var item in DataManager.Instance.ClanData)
            {
                if (item.Value.Level == PlayerInfomation.Instance.TodayGuildLevel)
                {
                    tData = item.Value;
                    break;
                }
            }
            tRat = tData.Member;
        }
        return tRat;
    }
    #endregion
    #region 功能开启

    /// <summary>
    /// 根据TOP查看该功能是否开启
    /// </summary>
    /// <param name="_top"></param>
    /// <returns></returns>
    public static bool CanOpenSystem(int _top)
    {
        // A system counts as open unless its TOP value is a key in GameEnum.UnOpenSystem.
        return !GameEnum.UnOpenSystem.ContainsKey(_top);
    }
    #endregion
}
