/*
 * Fills a map detail panel for one level: name, description, hope cost, remaining attack count,
 * enemy cards and an animated drop list. Set must be called with a map id, since that is what
 * loads the level; Start only wires the start button and the onResetPveMapNum event, which
 * refreshes the attack count. Pressing start checks the attack limit, then opens the team dialog.
 * The dialog's callback stores the chosen deck in m_TmpDeckInfo and requests the PvE battle with
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class MapBaseDetailInfoItem : MonoBehaviour {
    [SerializeField]
    List<BaseBagHolder> m_EnemyCardList;
    [SerializeField]
    List<BaseBagItem> m_DropBagItemList;
    [SerializeField]
    List<NGUISprite> m_StartList;
    [SerializeField]
    GameObject AttackObj;
    [SerializeField]
    NGUILabel m_AttackNumLab;
    [SerializeField]
    NGUILabel m_MapNameLab;
    [SerializeField]
    NGUILabel m_MapDesLab; 
    [SerializeField]
    NGUILabel m_CostHopeLab;
    [SerializeField]
    XUIButton m_StartBtn;

    /// <summary>
    /// Stays 0 until Set; every lookup in DataManager.Instance.LevelData uses this key.
    /// </summary>
    int m_MapID = 0;
    public int MapID
    {
        get { return m_MapID; }
    }

    LevelData m_LevelData = null;
    /// <summary>
    /// Holds the deck between StartGame and PopRequestGame, because the request can be delayed
    /// behind a confirm popup.
    /// </summary>
    DeckInfo m_TmpDeckInfo = new DeckInfo();
    string m_PanelName = string.Empty;

    /// <summary>
    /// Drop icon animation settings: seconds between icons, tween duration, starting scale and ease
    /// type.
    /// </summary>
    public float NextItemTime = 0.2f;
    public float TimeS = 1.6f;
    public float minScale = 0.3f;
    public iTween.EaseType scaleType = iTween.EaseType.easeOutElastic;
 	// Use this for initialization
	void Start () {
        AddMenuObject();
        Init();
	}

    void OnDestroy()
    {
        RemoveMenuObject();
    }

    void AddMenuObject()
    {
        MenuObject.Instance.onResetPveMapNum += onResetPveMapNum;
    }

    void RemoveMenuObject()
    {
        MenuObject.Instance.onResetPveMapNum -= onResetPveMapNum;
    }

    void Init()
    {
        InitDelegate();
    }

    /// <summary>
    /// InitInfoData must run first, because the later steps read the m_LevelData it loads. The drop
    /// list runs as a coroutine so its icons can appear one after another.
    /// </summary>
    void InitInfo()
    {
        InitInfoData();
        InitInfoMapBaseInfo();
        InitInfoAttackNum();
        InitInfoEnemyInfo();
        StartCoroutine(InitInfoChanceToDrop());
    }

    #region Init Span

    void InitDelegate()
    {
        m_StartBtn.AddClickDelegate(StartDelegate);
    }


    void InitInfoData()
    {
        m_LevelData = DataManager.Instance.LevelData[m_MapID];
    }

    void InitInfoMapBaseInfo()
    {
        if (m_MapNameLab != null)
        {
            m_MapNameLab.text = m_LevelData.Name;
        }
        if (m_MapDesLab != null)
        {
            m_MapDesLab.text = m_LevelData.Name + ":" + m_LevelData.Description;
        }
        // The hope cost uses small icon type 6 and is shown only when Hope is nonzero; a zero cost
        // clears the label.
        if (m_CostHopeLab != null && m_LevelData.Hope != 0)
        {
            m_CostHopeLab.text = string.Format(StringLoc.Loc("HopeCost"), PlayerInfoDataTool.GetSmallIcon(new SmallIconType(6)), m_LevelData.Hope);
        }
        else if (m_CostHopeLab != null && m_LevelData.Hope == 0)
        {
            m_CostHopeLab.text = string.Empty;
        }
    }
    /// <summary>
    /// Picks the attack limit in this order: the map switch entry of the base map when its
    /// AttackTime is nonzero; otherwise, for sub type 3, the base map's AttackNum; otherwise this
    /// level's AttackNum. The label shows remaining/limit, so a limit of 5 with 2 used reads "3/5".
    /// A limit of zero in the last two cases hides the counter.
    /// </summary>
    void InitInfoAttackNum()
    {
        if (AttackObj == null || m_AttackNumLab == null)
            return;

        int _MapID = m_MapID;
        if (!DataManager.Instance.LevelData.ContainsKey(_MapID))
        {
            m_AttackNumLab.text = string.Empty;
            return;
        }
        LevelData _LevelData_Map = DataManager.Instance.LevelData[_MapID];
        if (DataManager.Instance.MapswitchData.ContainsKey(_LevelData_Map.BaseMapID) &&
            DataManager.Instance.MapswitchData[_LevelData_Map.BaseMapID].AttackTime != 0 )
        {
            int _AttackNum_switch = DataManager.Instance.MapswitchData[_LevelData_Map.BaseMapID].AttackTime;
            NGUITools.SetActive(AttackObj, true);
            // For the switch limit, the used count is read for the base map id, not for this
            // level.
            int spaceNum_switch = _AttackNum_switch - PlayerInfoDataTool.GetPveAttackNum(_LevelData_Map.BaseMapID);
            string strNumBase_switch = spaceNum_switch + "/" + _AttackNum_switch;
            m_AttackNumLab.text = string.Format(StringLoc.Loc("tPveAttackNum"), strNumBase_switch);
        }
        else if (_LevelData_Map.MapTypeSub == 3)//地图进入次数为
        {
            // The reference now points at the base map's data, so the next two lines read that
            // level's AttackNum and its BaseMapID.
            _LevelData_Map = DataManager.Instance.LevelData[_LevelData_Map.BaseMapID];
            int _AttackNum_BaseMap = _LevelData_Map.AttackNum;
            if (_AttackNum_BaseMap == 0)
            {
                NGUITools.SetActive(AttackObj, false);
                return;
            }
            int spaceNum_BaseMap = _AttackNum_BaseMap - PlayerInfoDataTool.GetPveAttackNum(_LevelData_Map.BaseMapID);
            string strNumBase_BaseMap = spaceNum_BaseMap + "/" + _AttackNum_BaseMap;
            m_AttackNumLab.text = string.Format(StringLoc.Loc("tPveAttackNum"), strNumBase_BaseMap);
        }
        else
        {

            int _AttackNum = m_LevelData.AttackNum;
            if (_AttackNum == 0)
            {
                NGUITools.SetActive(AttackObj, false);
                return;
            }
            NGUITools.SetActive(AttackObj, true);
            int spaceNum = _AttackNum - PlayerInfoDataTool.GetPveAttackNum(_MapID);
            string strNumBase = spaceNum + "/" + _AttackNum;
            m_AttackNumLab.text = string.Format(StringLoc.Loc("tPveAttackNum"), strNumBase);
        }
    }

    //敌人信息 / 2012.8.10
    void InitInfoEnemyInfo()
    {
        List<int> cardIDEnemyList = new List<int>(m_LevelData.MonsterList.Keys);

        int BossID = m_LevelData.BossID;
        LogManager.Log_Debug("Map Boss ID:" + BossID);
        for (int i = 0; i < cardIDEnemyList.Count; i++)
        {
            int cardID = cardIDEnemyList[i];
            if (DataManager.Instance.MonsterData.ContainsKey(BossID) && cardID == DataManager.Instance.MonsterData[BossID].CardID)
            {
                cardIDEnemyList.RemoveAt(i);
                cardIDEnemyList.Insert(0, cardID);
                break;
            }
        }

        // Enemy slots are filled in MonsterList order, passing the key and the first two values of
        // each array to Set. Monsters beyond the slot count are not shown.
        int MonsterIndex = 0;
        foreach (var item in m_LevelData.MonsterList)
        {
            if (MonsterIndex < m_EnemyCardList.Count)
            {
                m_EnemyCardList[MonsterIndex].Set( item.Key,item.Value[0],item.Value[1]);
                MonsterIndex++;
            }
        }
        // Every slot after the last filled one is emptied.
        for (int i = MonsterIndex; i < m_EnemyCardList.Count; i++)
        {
            m_EnemyCardList[MonsterIndex].MakeEmpty();
            MonsterIndex++;
        }
    }
    //掉落道具/2012.8.27
    IEnumerator InitInfoChanceToDrop()
    {
        // Waits one frame before laying out the icons.
        yield return null;
        int mapID = m_MapID;
        //
        int imax = m_DropBagItemList.Count;
        int tIndex = 0;
        int tCount = 0;
        List<int[]> DropList = m_LevelData.Dropshow;
        // When MapTool.IsNewMap reports the level and it has first-reward entries, those are shown
        // instead of Dropshow. Each entry is read as [item id, count].
        if (MapTool.IsNewMap(m_LevelData.Id) && m_LevelData.FirstRewardShow.Count != 0)
            DropList = m_LevelData.FirstRewardShow;
        imax = DropList.Count;
        for (int i = 0; i < imax; i++)
        {
            // Entries beyond the slot count are skipped; tIndex and tCount track how many slots
            // are filled.
            if( i < m_DropBagItemList.Count)
            {
                m_DropBagItemList[i].transform.localScale = new Vector3(minScale,minScale,minScale);
                m_DropBagItemList[i].Set(DropList[i][0], DropList[i][1]);
                // Each icon starts at minScale and tweens to full size over TimeS, and the next
                // one starts NextItemTime later. With the defaults, each icon grows from 0.3 to 1
                // over 1.6 s, and icons start 0.2 s apart.
                iTween.ScaleTo(m_DropBagItemList[i].gameObject, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "easetype", scaleType, "time", TimeS));
                yield return new WaitForSeconds(NextItemTime);
                tIndex++;
                tCount++;
            }
        }

        //------------------金币------------------
        if (tIndex < m_DropBagItemList.Count)
        {
            m_DropBagItemList[tIndex].transform.localScale = new Vector3(minScale, minScale, minScale);
            m_DropBagItemList[tIndex].Set(99999, m_LevelData.DropRewardCoin);
            iTween.ScaleTo(m_DropBagItemList[tIndex].gameObject, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "easetype", scaleType, "time", TimeS));
            yield return new WaitForSeconds(NextItemTime);
            tIndex++;
            tCount++;
        }

        imax = m_DropBagItemList.Count;
        // Slots after the drops and coin are emptied.
        for (int i = tCount; i < imax; i++)
        {
            m_DropBagItemList[i].MakeEmpty();
        }
    }
    #endregion

    void StartGame(DeckInfo _Info)
    {
        // An empty deck only shows a tip and never reaches the battle request.
        if (CardTool.IsDeckEmpty(_Info))
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tTips_DeckEmpty"), null);
            return;
        }

        int _cost = 0;
        m_TmpDeckInfo = _Info;
        // A positive cost would route the request through a confirm popup; otherwise
        // PopRequestGame is called directly with OK.
        if(_cost > 0)
        {            
            PanelManagerCtrl.ShowConfirm(
                string.Format(StringLoc.Loc("UI_UseEmployCardNeedCostMoney"), _cost), PopRequestGame);
            return;
        }
        PopRequestGame(PopupEndResult.OK);
    }
    void PopRequestGame(PopupEndResult _Result)
    {
        // Only an OK result sends the request, using the map id and the stored deck.
        if (_Result == PopupEndResult.OK)
        {
            CardTool.RequestPVEBattle(m_MapID, m_TmpDeckInfo);
        }        
    }
    void StartDelegate(GameObject _Obj)
    {
        // The team dialog opens only if attacks remain. It is preloaded with the saved setup for
        // team 0, and StartGame is added to its button event.
        if (!CheckAttack())
            return;

        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet _TeamCardSet_Dlg = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        _TeamCardSet_Dlg.Set(LocalSaveInfoTool.GetTeamBattle(new CBattleTeam(0)));
        _TeamCardSet_Dlg.onButtondelegate += StartGame;
    }
    /// <returns>true:TRUE/ false:FAILER</returns>
    bool CheckAttack()
    {
        // Returns true when this level has no limit (AttackNum 0) or has tries left. For example,
        // AttackNum 3 with 3 used gives 0 left, so it returns false. Only this level's own
        // AttackNum and map id are checked here.
        int _AttackNum = m_LevelData.AttackNum;
        if (_AttackNum == 0)
            return true;

        int spaceNum = _AttackNum - PlayerInfoDataTool.GetPveAttackNum(m_MapID);
        if (spaceNum > 0)
        {
            return true;
        }
        return false;
    }

    void CloseDelegate(GameObject _Obj)
    {
        OnCloseDelegate();
    }

    void OnCloseDelegate()
    {
        // Destroys the dialog whose name was passed to Set.
        PanelManagerCtrl.DestroyDialog(m_PanelName);
    }

    public void Set(int _MapID,string _PanelName)
    {
        // Both fields must be set before InitInfo, which reads the map id and loads the level.
        m_MapID = _MapID;
        m_PanelName = _PanelName;
        InitInfo();
    }


    void onResetPveMapNum()
    {
        // A reset of PvE counts only redraws the attack counter; the rest of the panel keeps its
        // contents.
        InitInfoAttackNum();
    }


}
