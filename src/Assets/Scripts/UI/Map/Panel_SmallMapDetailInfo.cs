/*
 * Drives a map-stage detail dialog: for a chosen map it shows the name, description, hope cost,
 * remaining attempts, enemy cards, drop items and difficulty buttons, and leads the player from
 * Start through an optional plot, the team picker and a deck check to a PVE battle request. Start
 * subscribes to MenuObject events and wires button delegates; an outside caller then calls Set,
 * which stores the base map ID, picks the difficulty variant and calls InitInfo to refill every
 * widget from DataManager.Instance.LevelData. Difficulty variants share a base ID offset by 10000
 * per step, and each mode button re-runs InitInfo for its variant. Sweep results and level-up
 * events arrive through MenuObject, and m_LevelUpFlag carries a level-up into the next sweep
 * dialog.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Panel_SmallMapDetailInfo : MonoBehaviour
{
    [SerializeField]
    private List<NGUISprite> m_JiaoSpriteList;
    [SerializeField]
    private XUIButton m_BGBackBtn;
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private XUIButton m_NormalBtn;
    [SerializeField]
    private XUIButton m_HardBtn;
    [SerializeField]
    private XUIButton m_LimitBtn;
    [SerializeField]
    private XUIButton m_EnabledNormalBtn;
    [SerializeField]
    private XUIButton m_EnabledHardBtn;
    [SerializeField]
    private XUIButton m_EnabledLimitBtn;
    [SerializeField]
    private List<BaseBagHolder> m_EnemyCardList;
    [SerializeField]
    private NGUILabel m_GropLabel;
    [SerializeField]
    private List<BaseBagItem> m_DropBagItemList;
    [SerializeField]
    private List<NGUISprite> m_StartList;
    [SerializeField]
    private GameObject AttackObj;
    [SerializeField]
    private NGUILabel m_AttackNumLab;
    [SerializeField]
    private NGUILabel m_MapNameLab;
    [SerializeField]
    private NGUILabel m_MapDesLab;
    [SerializeField]
    private NGUILabel m_CostHopeLab;
    [SerializeField]
    private XUIButton m_StartBtn;
    [SerializeField]
    private SweepItem m_SweepItem;

    /// <summary>
    /// Base map ID passed to Set; difficulty variants are derived from it by GetMapID, so it is
    /// never changed by mode switches.
    /// </summary>
    private int m_MapID;
    private LevelData m_LevelData;
    /// <summary>
    /// ID of the difficulty variant currently shown; every InitInfo step and the battle request
    /// read this, not m_MapID.
    /// </summary>
    private int m_SelectMapID;
    /// <summary>
    /// Holds the deck chosen in the team dialog so the confirm-popup callbacks can still send it
    /// after StartGame has returned.
    /// </summary>
    private DeckInfo m_TmpDeckInfo = new DeckInfo();
    /// <summary>
    /// Set by OnLevelUp and handed to the next sweep result dialog, then cleared, so one level-up
    /// is reported once.
    /// </summary>
    private bool m_LevelUpFlag = false;

    /// <summary>
    /// Delay in seconds between successive drop items starting their scale-in tween.
    /// </summary>
    public float NextItemTime = 0.2f;
    /// <summary>
    /// Duration in seconds of each drop item's scale tween from minScale up to 1.
    /// </summary>
    public float TimeS = 1.6f;
    public float minScale = 0.3f;
    public iTween.EaseType scaleType = iTween.EaseType.easeOutElastic;

    void Start()
    {
        // Subscriptions made here are undone in OnDestroy, so the MenuObject singleton holds no
        // handlers from a destroyed panel.
        AddMenuObject();
        Init();
    }

    void OnDestroy()
    {
        RemoveMenuObject();
    }

    /// <summary>
    /// 添加脚本对象
    /// </summary>
    private void AddMenuObject()
    {
        MenuObject.Instance.onHidePanel += onHidePanel;
        MenuObject.Instance.onPVEMaxCountShowPopUp += onPVEMaxCountShowPopUp;
        MenuObject.Instance.onSupperSweepMap += onSupperSweepMap;
        MenuObject.Instance.onSweepMap += onSweepMap;
        MenuObject.Instance.onResetPveMapNum += onResetPveMapNum;
        MenuObject.Instance.onLevelUp += OnLevelUp;
    }

    /// <summary>
    /// 移除脚本对象
    /// </summary>
    private void RemoveMenuObject()
    {
        MenuObject.Instance.onHidePanel -= onHidePanel;
        MenuObject.Instance.onPVEMaxCountShowPopUp -= onPVEMaxCountShowPopUp;
        MenuObject.Instance.onSupperSweepMap -= onSupperSweepMap;
        MenuObject.Instance.onSweepMap -= onSweepMap;
        MenuObject.Instance.onResetPveMapNum -= onResetPveMapNum;
        MenuObject.Instance.onLevelUp -= OnLevelUp;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        InitDelegate();
    }

    /// <summary>
    /// 初始化信息
    /// </summary>
    private void InitInfo()
    {
        // InitInfoData must run first: every later step reads m_LevelData, which it loads for
        // m_SelectMapID.
        InitInfoData();
        InitInfoMapBaseInfo();
        InitInfoAttackNum();
        InitInfoBtnState();
        InitInfoEnemyInfo();
        InitInfoStar();
        InitJiao();
        m_SweepItem.Set(m_SelectMapID);
        // Runs as a coroutine so drop items appear one by one over time instead of all in this
        // frame.
        StartCoroutine(InitInfoChanceToDrop());
    }

    /// <summary>
    /// 初始化代理
    /// </summary>
    private void InitDelegate()
    {
        m_BGBackBtn.AddClickDelegate(CloseDelegate);
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        // Each difficulty has two buttons: the plain one selects the mode, the m_Enabled one is
        // shown instead while that variant is locked and only runs a pre-responder that explains
        // why.
        m_NormalBtn.AddClickDelegate(NormalModelDelegate);
        m_EnabledNormalBtn.AddPreResponder(NormalModelResponder);
        m_HardBtn.AddClickDelegate(HardModelDelegate);
        m_EnabledHardBtn.AddPreResponder(HardModelResponder);
        m_LimitBtn.AddClickDelegate(LimitModelDelegate);
        m_EnabledLimitBtn.AddPreResponder(LimitModelResponder);
        m_StartBtn.AddClickDelegate(StartDelegate);
    }

    /// <summary>
    /// 初始化信息的数据
    /// </summary>
    private void InitInfoData()
    {
        m_LevelData = DataManager.Instance.LevelData[m_SelectMapID];
    }

    /// <summary>
    /// 初始化信息地图的基本信息
    /// </summary>
    private void InitInfoMapBaseInfo()
    {
        m_MapNameLab.text = m_LevelData.Name;
        m_MapDesLab.text = m_LevelData.Name + ":" + m_LevelData.Description;
        m_CostHopeLab.text = string.Format(StringLoc.Loc("HopeCost"),PlayerInfoDataTool.GetSmallIcon(SmallIconType.HOPE),m_LevelData.Hope);
    }

    /// <summary>
    /// 初始化玩家挑战地图的次数
    /// </summary>
    private void InitInfoAttackNum()
    {
        int mapID = m_SelectMapID;
        int attackNum = m_LevelData.AttackNum;
        // An AttackNum of zero hides the attempts widget entirely rather than showing a count.
        if (attackNum == 0)
        {
            NGUITools.SetActive(AttackObj, false);
            return;
        }
        NGUITools.SetActive(AttackObj, true);
        // Remaining attempts are the limit minus the count from PlayerInfoDataTool; for a limit of
        // 5 with 2 returned, the label gets "3/5".
        int usage = attackNum - PlayerInfoDataTool.GetPveAttackNum(m_SelectMapID);
        string num = usage + "/" + attackNum;
        m_AttackNumLab.text = string.Format(StringLoc.Loc("tPveAttackNum"), num);
    }

    /// <summary>
    /// 初始化按钮的状态
    /// </summary>
    private void InitInfoBtnState()
    {
        if (InitInfoBtnStateHideAllBtn())
        {
            return;
        }
        int key = m_MapID;
        m_NormalBtn.gameObject.SetActive(MapTool.IsUnlockMap(key));
        m_EnabledNormalBtn.gameObject.SetActive(!MapTool.IsUnlockMap(key));
        key = m_MapID + 10000;
        m_HardBtn.gameObject.SetActive(MapTool.IsUnlockMap(key));
        m_EnabledHardBtn.gameObject.SetActive(!MapTool.IsUnlockMap(key));
        key = m_MapID + 20000;
        m_LimitBtn.gameObject.SetActive(MapTool.IsUnlockMap(key));
        m_EnabledLimitBtn.gameObject.SetActive(!MapTool.IsUnlockMap(key));
    }

    /// <summary>
    /// 隐藏所有的按钮
    /// </summary>
    /// <returns>是否隐藏所有的按钮</returns>
    private bool InitInfoBtnStateHideAllBtn()
    {
        // Buttons stay visible only when m_SelectMapID is a valid map ID and its MapTypeSub is 1,
        // 2 or 6; every other case hides all six buttons and returns true so the caller skips the
        // unlock checks.
        if (MapTool.IsValidMapID(m_SelectMapID))
        {
            int mapType = m_LevelData.MapTypeSub;
            if (mapType == 1 || mapType == 6 || mapType == 2)
            {
                return false;
            }
        }
        m_NormalBtn.gameObject.SetActive(false);
        m_EnabledNormalBtn.gameObject.SetActive(false);
        m_HardBtn.gameObject.SetActive(false);
        m_EnabledHardBtn.gameObject.SetActive(false);
        m_LimitBtn.gameObject.SetActive(false);
        m_EnabledLimitBtn.gameObject.SetActive(false);
        return true;
    }

    /// <summary>
    /// 初始化敌人信息
    /// </summary>
    private void InitInfoEnemyInfo()
    {
        // Finds the card whose ID equals the boss monster's CardID and moves it to the front of
        // the local cardIds list; the search is skipped when bossId has no entry in MonsterData.
        List<int> cardIds = new List<int>(m_LevelData.MonsterList.Keys);
        int bossId = m_LevelData.BossID;
        LogManager.Log_Debug("Map Boss ID:" + bossId);
        for (int i = 0; i < cardIds.Count; i++)
        {
            int key = cardIds[i];
            if (DataManager.Instance.MonsterData.ContainsKey(bossId))
            {
                if (key == DataManager.Instance.MonsterData[bossId].CardID)
                {
                    cardIds.RemoveAt(i);
                    cardIds.Insert(0, key);
                    break;
                }
            }
        }
        int index = 0;
        // Fills holders in the dictionary's enumeration order, passing the card key and the first
        // two values of its list; monsters beyond the number of holders are not shown.
        foreach (KeyValuePair<int, List<int>> pair in m_LevelData.MonsterList)
        {
            if (index < m_EnemyCardList.Count)
            {
                m_EnemyCardList[index].Set(pair.Key, pair.Value[0], pair.Value[1]);
                index++;
            }
        }
        // Holders left over after the monster list are cleared, so a map with fewer monsters
        // doesn't show cards from a previously displayed map.
        for (int i = index; i < m_EnemyCardList.Count; i++)
        {
            m_EnemyCardList[index].MakeEmpty();
            index++;
        }
    }

    /// <summary>
    /// 初始化边角样式
    /// </summary>
    private void InitJiao()
    {
        // Returns without touching the frames when the selected ID has no level data.
        if (!DataManager.Instance.LevelData.ContainsKey(m_SelectMapID))
        {
            return;
        }

        LevelData _levelData = DataManager.Instance.LevelData[m_SelectMapID];
        // MapTypeSub 2 or 6 gets the hard frame sprite, any other sub type the normal one;
        // MakePixelPerfect resizes each sprite after the name changes.
        if (_levelData.MapTypeSub == 2 || _levelData.MapTypeSub == 6)
        {
            for (int i = 0; i < m_JiaoSpriteList.Count; i++)
            {
                m_JiaoSpriteList[i].spriteName = "Frame_hard";
                m_JiaoSpriteList[i].MakePixelPerfect();
            }
        }
        else
        {
            for (int i = 0; i < m_JiaoSpriteList.Count; i++)
            {
                m_JiaoSpriteList[i].spriteName = "Frame_normal";
                m_JiaoSpriteList[i].MakePixelPerfect();
            }
        }
    }

    /// <summary>
    /// 初始化星星信息
    /// </summary>
    private void InitInfoStar()
    {
        // All star sprites are always hidden here; nothing in this class turns them on.
        for (int i = 0; i < m_StartList.Count; i++)
        {
            m_StartList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化掉落的描述和掉落的物品
    /// </summary>
    private IEnumerator InitInfoChanceToDrop()
    {
        // Clears every drop slot first so items from a prior map or mode vanish before the delayed
        // fill begins.
        int imax = m_DropBagItemList.Count;
        for (int i = 0; i < imax; i++)
        {
            m_DropBagItemList[i].MakeEmpty();
        }
        // Waits one frame and then 0.2 seconds before filling, giving the cleared slots time to
        // render empty.
        yield return null;
        yield return new WaitForSeconds(0.2f);
        int _MapID = m_SelectMapID;
        LevelData _MapDataItem = m_LevelData;

        List<int[]> DropList = m_LevelData.Dropshow;
        m_GropLabel.text = StringLoc.Loc("UI_PveChancetoDrop");

        // A map that MapTool reports as new shows the first-clear reward list and heading instead
        // of the regular drop list.
        if (MapTool.IsNewMap(_MapDataItem.Id))
        {
            //首次的掉落描述
            m_GropLabel.text = StringLoc.Loc("UI_PveFirstChancetoDrop");
            DropList = _MapDataItem.FirstRewardShow;
        }
        imax = DropList.Count;

        int index = 0;
        // Each entry is an int array whose first two values go to Set; entries past the last slot
        // are skipped, and each shown item starts at minScale and tweens to full size before the
        // next waits NextItemTime.
        for (int i = 0; i < imax; i++)
        {
            if (i < m_DropBagItemList.Count)
            {
                m_DropBagItemList[i].transform.localScale = new Vector3(minScale, minScale, minScale);
                m_DropBagItemList[i].Set(DropList[i][0], DropList[i][1]);
                iTween.ScaleTo(m_DropBagItemList[i].gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "easetype", scaleType, "time", TimeS));
                index++;
                yield return new WaitForSeconds(NextItemTime);
            }
        }

        // One extra slot after the drops, if any remains, shows DropRewardCoin with item ID 99999;
        // with 3 slots and 2 drops, slot 2 gets it, while with 3 drops nothing is added.
        if (index < m_DropBagItemList.Count)
        {
            m_DropBagItemList[index].transform.localScale = new Vector3(minScale, minScale, minScale);
            m_DropBagItemList[index].Set(99999, m_LevelData.DropRewardCoin);
            iTween.ScaleTo(m_DropBagItemList[index].gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "easetype", scaleType, "time", TimeS));
        }
    }

    /// <summary>
    /// 初始化选中的地图
    /// </summary>
    /// <param name="_MapID"></param>
    private void InitSelectMap(int _MapID)
    {
        m_SelectMapID = _MapID;
    }

    /// <summary>
    /// 初始化地图挑战的难度
    /// </summary>
    private void InitSelectMaxLockMap()
    {
        // For sub types 1, 2 and 6 this picks the highest unlocked variant, checking limit, then
        // hard, then normal, and ticks that checkbox; if none is unlocked the base ID stays
        // selected with no checkbox ticked.
        int _MapID = m_MapID;
        int mapType = DataManager.Instance.LevelData[_MapID].MapTypeSub;


        if (mapType == 2 || mapType == 6 || mapType == 1)
        {
            if (MapTool.IsUnlockMap(GetMapID(2)))
            {
                _MapID = GetMapID(2);
                m_LimitBtn.GetComponent<NGUICheckbox>().isChecked = true;
            }
            else if (MapTool.IsUnlockMap(GetMapID(1)))
            {
                _MapID = GetMapID(1);
                m_HardBtn.GetComponent<NGUICheckbox>().isChecked = true;
            }
            else if (MapTool.IsUnlockMap(GetMapID(0)))
            {
                _MapID = GetMapID(0);
                m_NormalBtn.GetComponent<NGUICheckbox>().isChecked = true;
            }
        }
        else
        {
            _MapID = GetMapID(0);
        }
        InitSelectMap(_MapID);
    }

    /// <summary>
    /// 初始化复杂的地图挑战难度
    /// </summary>
    /// <param name="_MapID"></param>
    private void InitSelectMaxLockMap(int _MapID)
    {
        // Ticks the checkbox matching the sub type of the given ID (6 limit, 2 hard, 1 normal),
        // and the given ID itself becomes the selected map.
        int _TempMapID = _MapID;
        int mapType = DataManager.Instance.LevelData[_TempMapID].MapTypeSub;
        if (mapType == 2 || mapType == 6 || mapType == 1)
        {
            if (mapType == 6)
            {
                _TempMapID = GetMapID(2);
                m_LimitBtn.GetComponent<NGUICheckbox>().isChecked = true;
            }
            else if (mapType == 2)
            {
                _TempMapID = GetMapID(1);
                m_HardBtn.GetComponent<NGUICheckbox>().isChecked = true;
            }
            else if (mapType == 1)
            {
                _TempMapID = GetMapID(0);
                m_NormalBtn.GetComponent<NGUICheckbox>().isChecked = true;
            }
        }
        else
        {
            _TempMapID = GetMapID(0);
        }
        InitSelectMap(_MapID);
    }

    /// <summary>
    /// 获取地图的ID
    /// </summary>
    /// <param name="mapType"></param>
    /// <returns></returns>
    private int GetMapID(int mapType)
    {
        // mapType is a difficulty step, not MapTypeSub: 0 gives the base ID, 1 adds 10000, 2 adds
        // 20000.
        return m_MapID + 10000 * mapType;
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    /// <param name="_Info"></param>
    private void StartGame(DeckInfo _Info)
    {
        // An empty deck stops here with a popup; m_TmpDeckInfo stays as it was.
        if (CardTool.IsDeckEmpty(_Info))
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tTips_DeckEmpty"), null);
            return;
        }
        int _UseEmployCardNum = 0;
        m_TmpDeckInfo = _Info;

        int teamCardsCount = m_TmpDeckInfo.CardSlot.Count;
        int allCardsCount = CardTool.CanBattleCards().Count;
        // When the team has fewer than 6 cards and more battle-ready cards exist, the player is
        // prompted first; PopRequestGame_01 then decides whether to start.
        if (teamCardsCount < 6 && allCardsCount > teamCardsCount)
        {
            PanelManagerCtrl.ShowConfirm(StringLoc.Loc("UI_YouCanSelectMoreCardToPVEBattle"), StringLoc.Loc("OK"), StringLoc.Loc("Battle"), PopRequestGame_01);
        }
        else
        {
            // _UseEmployCardNum is zero at this point, so the request goes straight through
            // PopRequestGame with OK.
            if (_UseEmployCardNum > 0)
            {
                PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_UseEmployCardNeedCostMoney"), _UseEmployCardNum), PopRequestGame);
            }
            else
            {
                PopRequestGame(PopupEndResult.OK);
            }
        }
    }
    private void PopRequestGame(PopupEndResult _Result)
    {
        if (_Result == PopupEndResult.OK)
        {
            CardTool.RequestPVEBattle(m_SelectMapID, m_TmpDeckInfo);
        }
    }

    /// <summary>
    /// Sends the battle request only when the result is not OK, so closing the prompt with its
    /// first button ("OK") does not start the battle.
    /// </summary>
    private void PopRequestGame_01(PopupEndResult _Result)
    {
        if (_Result != PopupEndResult.OK)
        {
            CardTool.RequestPVEBattle(m_SelectMapID, m_TmpDeckInfo);
        }
    }

    /// <summary>
    /// 快速扫荡地图
    /// </summary>
    private void onSupperSweepMap(int mapID, vectorSweepReward reward, vectorSweepReward Sreward)
    {
        // Shows the sweep result dialog and passes both reward lists, the map ID and any pending
        // level-up flag, which is then cleared.
        PanelManagerCtrl.ShowDialog("SweepMatchEnd_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_SweepMatchEnd>("SweepMatchEnd_Dlg").Set(reward, Sreward, mapID);
        PanelManagerCtrl.GetDialogComponent<Panel_SweepMatchEnd>("SweepMatchEnd_Dlg").SetFlag(m_LevelUpFlag);
        m_LevelUpFlag = false;
    }

    /// <summary>
    /// 扫荡地图
    /// </summary>
    private void onSweepMap(int mapID, vectorRewardItems reward, vectorRewardItems Sreward)
    {
        // A single sweep gives plain reward lists; each is wrapped in a vectorSweepReward so the
        // same result dialog as the multi-sweep path can show it.
        vectorSweepReward reward1 = new vectorSweepReward();
        reward1.Add(reward);
        vectorSweepReward Sreward1 = new vectorSweepReward();
        Sreward1.Add(Sreward);
        PanelManagerCtrl.ShowDialog("SweepMatchEnd_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_SweepMatchEnd>("SweepMatchEnd_Dlg").Set(reward1, Sreward1, mapID);
        PanelManagerCtrl.GetDialogComponent<Panel_SweepMatchEnd>("SweepMatchEnd_Dlg").SetFlag(m_LevelUpFlag);
        m_LevelUpFlag = false;
    }

    /// <summary>
    /// 重置地图挑战的次数
    /// </summary>
    private void onResetPveMapNum()
    {
        // Only the attempts label is refreshed, since a reset changes nothing else on the panel.
        InitInfoAttackNum();
    }

    private void OnLevelUp()
    {
        m_LevelUpFlag = true;
    }

    /// <summary>
    /// 提示可以通过更高的VIP等级重置地图战斗的次数
    /// </summary>
    private void onPVEMaxCountShowPopUp()
    {
        // The VIP check gets the selected map ID under the key "VIPDicKey_MapID".
        Dictionary<string, int> _VIPDic = new Dictionary<string, int>();
        _VIPDic.Add("VIPDicKey_MapID", m_SelectMapID);
        PlayerInfoDataTool.VIP_Check(CVIPType.PVEMaxCount_MapID, _VIPDic);
    }

    /// <summary>
    /// 设置显示隐藏面板
    /// </summary>
    /// <param name="Flag">显示还是隐藏</param>
    private void onHidePanel(bool Flag)
    {
        // Hiding moves the panel to -6000 on x and y instead of deactivating it; z is kept.
        float tempPos = Flag ? 0 : -6000;
        this.gameObject.transform.localPosition = new Vector3(tempPos, tempPos, this.gameObject.transform.localPosition.z);
    }

    /// <summary>
    /// 开始游戏代理
    /// </summary>
    /// <param name="_Obj"></param>
    private void StartDelegate(GameObject _Obj)
    {
        // The plot, with ID m_SelectMapID times 10, plays only when the map is new, has no star
        // record and has story data for that ID; otherwise the team dialog opens at once.
        if (MapTool.IsNewMap(m_SelectMapID) && !PlayerInfomation.Instance.MapStarInfo.ContainsKey(m_SelectMapID) && DataManager.Instance.StoryData.ContainsKey(m_SelectMapID*10))
        {
            PanelManagerCtrl.ShowDialog("Plot_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_Plot>("Plot_Dlg").LoadPlot(m_SelectMapID*10);
            // onPlotEnd is subscribed so the team dialog opens only after the plot finishes.
            PanelManagerCtrl.GetDialogComponent<Panel_Plot>("Plot_Dlg").onFinished += onPlotEnd;
        }
        else
            onPlotEnd(0);
    }


    /// <summary>
    /// 剧情播放完成回调
    /// </summary>
    /// <param name="plotID"></param>
    private void onPlotEnd(int plotID)
    {
        // Opens the team picker preloaded with the saved Soccer team; its button calls StartGame
        // with the chosen deck.
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet _TeamSetItem = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        _TeamSetItem.Set(LocalSaveInfoTool.GetTeamBattle(CBattleTeam.Soccer));
        _TeamSetItem.onButtondelegate += StartGame;
    }

    /// <summary>
    /// 关闭代理
    /// </summary>
    /// <param name="_Obj"></param>
    private void CloseDelegate(GameObject _Obj)
    {
        OnCloseDelegate();
    }

    /// <summary>
    /// 关闭处理代理
    /// </summary>
    private void OnCloseDelegate()
    {
        // The dialog is destroyed by its GameObject name, which triggers OnDestroy and the event
        // unsubscription.
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
    }

    /// <summary>
    /// 普通的模式
    /// </summary>
    /// <param name="_Obj"></param>
    private void NormalModelDelegate(GameObject _Obj)
    {
        // Switching mode changes only the selected variant; m_MapID stays the same, and InitInfo
        // reloads every widget for the new ID.
        InitSelectMap(GetMapID(0));
        InitInfo();
    }

    /// <summary>
    /// 困难的模式
    /// </summary>
    /// <param name="_Obj"></param>
    private void HardModelDelegate(GameObject _Obj)
    {
        InitSelectMap(GetMapID(1));
        InitInfo();
    }

    /// <summary>
    /// 受限的模式
    /// </summary>
    /// <param name="_Obj"></param>
    private void LimitModelDelegate(GameObject _Obj)
    {
        InitSelectMap(GetMapID(2));
        InitInfo();
    }

    private void NormalModelResponder(GameObject _Obj)
    {
        Check_Map_Vaild(GetMapID(0), _Obj);
    }

    private void HardModelResponder(GameObject _Obj)
    {
        Check_Map_Vaild(GetMapID(1), _Obj);
    }

    private void LimitModelResponder(GameObject _Obj)
    {
        Check_Map_Vaild(GetMapID(2), _Obj);
    }

    private void Check_Map_Vaild(int _MapID, GameObject _Obj)
    {
        if (!MapTool.IsUnlockMap(_MapID))
        {
            // Clearing PreClickValid marks this click as not valid before the tip is shown.
            _Obj.GetComponent<XUIButton>().PreClickValid = false;
            OnPop_Check_Map_NoVaild(_MapID);
        }
    }

    private void OnPop_Check_Map_NoVaild(int _MapID)
    {
        try
        {
            // Tips are checked in order: no level data shows nothing, a locked parent map shows
            // the tip for its BaseMapID, a failed precondition shows a tip chosen by the variant
            // 10000 below, and otherwise the map's own lock tip appears.
            if (!DataManager.Instance.LevelData.ContainsKey(_MapID))
            {
                return;
            }
            ///未解锁整个大地图的话，提示主上解锁大地图
            if (!MapTool.IsUnLockMap_Big_Big_Big(_MapID))
            {
                LevelData _ItemData = DataManager.Instance.LevelData[_MapID];
                MapTool.LockMapTips(_ItemData.BaseMapID);
                return;
            }
            ///检查预设条件通过
            if (!MapTool.Check_PreCondition_UnlockMap(_MapID))
            {
                // The variant one step down decides the text: sub type 2 gives the hard-map tip, 1
                // the normal-map tip, and any other sub type shows nothing.
                int _LessMapID = _MapID - 10000;
                if (!DataManager.Instance.LevelData.ContainsKey(_LessMapID))
                {
                    return;
                }
                LevelData _LessData = DataManager.Instance.LevelData[_LessMapID];
                if (_LessData.MapTypeSub == 2)
                {
                    PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("LockHardMap_tips")), null);
                }
                else if (_LessData.MapTypeSub == 1)
                {
                    PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("LockNormalMap_tips")), null);
                }
                return;
            }

            MapTool.LockMapTips(_MapID);
        }
        catch (System.Exception)
        {

        }
    }

    /// <summary>
    /// 根据地图的ID设置信息
    /// </summary>
    /// <param name="_MapID"></param>
    public void Set(int _MapID)
    {
        // Set must be called after the panel exists; it fixes the base ID, selects the highest
        // unlocked variant and fills all widgets.
        m_MapID = _MapID;
        InitSelectMaxLockMap();
        InitInfo();
    }

    /// <summary>
    /// 根据地图的ID设置信息
    /// </summary>
    /// <param name="_MapID"></param>
    /// <param name="_FindMapID"></param>
    public void Set(int _MapID,int _FindMapID)
    {
        // _MapID is the base ID, while _FindMapID is the variant to open on, and its sub type
        // decides which checkbox is ticked.
        m_MapID = _MapID;
        InitSelectMaxLockMap(_FindMapID);
        InitInfo();
    }
}
