/*
 * Shows one selected card across five sub-views: properties, skill, upgrade, advance and devil
 * fruit. Only the view matching m_ShowObjType sits at the origin, and the others are moved to
 * (-6000,-6000). The left and right buttons step through the card in three successive lists:
 * battle-ready cards, then split cards, then cards not yet collected. MenuObject events for
 * evolve, level-up, star upgrade, equipment and enhance refresh the card through
 * CardTool.GetNewCardInfo or PlayerInfomation. The static m_ResetCardInfo remembers the selected
 * card when the panel is destroyed, so the next instance reopens on that card.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_HomeCardInfo : MonoBehaviour {
    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_PropertiesBtn;
    [SerializeField]
    private XUIButton m_SkillBtn;
    [SerializeField]
    private XUIButton m_UpgradeBtn;
    [SerializeField]
    private XUIButton m_AdvanceBtn;
    [SerializeField]
    private XUIButton m_DevilFruitBtn;

    [SerializeField]
    private LobbyCardInfo m_LobbyCardInfoObj;
    [SerializeField]
    private LobbyCardProperties m_LobbyCardPropertiesObj;
    [SerializeField]
    private LobbyCardSkill m_LobbyCardSkillObj;
    [SerializeField]
    private LobbyCardUpgrade m_LobbyCardUpgradeObj;
    [SerializeField]
    private LobbyCardAdvance m_LobbyCardAdvanceObj;
    [SerializeField]
    private LobbyCardDevilFruit m_LobbyCardDevilFruitObj;
    [SerializeField]
    private List<CardRedIcon> m_CardRedIconList;

    [SerializeField]
    private XUIButton m_LeftBtn;
    [SerializeField]
    private XUIButton m_RightBtn;


    // Temp Data
    private CardInfo m_SelectCard;
    /// <summary>
    /// Holds the tab index: 0 properties, 1 skill, 2 upgrade, 3 advance, 4 devil fruit.
    /// </summary>
    private int m_ShowObjType = 0;

    /// <summary>
    /// This field is static, so the last value written by InitSelectObj outlives the panel
    /// instance.
    /// </summary>
    public static int DefaultType = 0;

    private void Start()
    {
        AddMenuObject();
        // A card remembered by the previous instance's OnDestroy is fetched again through
        // CardTool.GetNewCardInfo and shown. Set clears m_ResetCardInfo along the way, inside
        // InitInfoSelectCard.
        if(m_ResetCardInfo != null)
        {
            Set(CardTool.GetNewCardInfo(m_ResetCardInfo));
        }
        Init();
    }

    private void OnDestroy()
    {
        RemoveMenuObject();
        // 當按下返回時需要第一個選上的卡片
        m_ResetCardInfo = m_SelectCard;
    }

    private void AddMenuObject()
    {
        MenuObject.Instance.onCardEvolveOK += On_CardEvolveOK;
        MenuObject.Instance.onCardEvolveFailLevel += onCardEvolveFailLevel;
        MenuObject.Instance.onLevelUpSkill += On_LevelUpSkill;
        MenuObject.Instance.onLevelUpCardOK += On_LevelUpCardOK;
        MenuObject.Instance.onLobbyCardEvolveAnimEnd += onLobbyCardEvolveAnimEnd;
        MenuObject.Instance.onLobbyCardLevelUpAnimEnd += onLobbyCardLevelUpAnimEnd;
        MenuObject.Instance.onLobbyCardUpgradeStarAnimEnd += onLobbyCardUpgradeStarAnimEnd;
        MenuObject.Instance.onResetIcon += onResetIcon;
        MenuObject.Instance.onCardLevelupEquipFail += onCardLevelupEquipFail;
        MenuObject.Instance.onUpgradeCardStar += onUpgradeCardStar;
        MenuObject.Instance.onLevelupAllEquipOK += onLevelupAllEquipOK;
        MenuObject.Instance.onCardEnhanceOK += onCardEnhanceOK;
    }

    private void RemoveMenuObject()
    {
        MenuObject.Instance.onCardEvolveOK -= On_CardEvolveOK;
        MenuObject.Instance.onCardEvolveFailLevel -= onCardEvolveFailLevel;
        MenuObject.Instance.onLevelUpSkill -= On_LevelUpSkill;
        MenuObject.Instance.onLevelUpCardOK -= On_LevelUpCardOK;
        MenuObject.Instance.onLobbyCardEvolveAnimEnd -= onLobbyCardEvolveAnimEnd;
        MenuObject.Instance.onLobbyCardLevelUpAnimEnd -= onLobbyCardLevelUpAnimEnd;
        MenuObject.Instance.onLobbyCardUpgradeStarAnimEnd -= onLobbyCardUpgradeStarAnimEnd;
        MenuObject.Instance.onResetIcon -= onResetIcon;
        MenuObject.Instance.onCardLevelupEquipFail -= onCardLevelupEquipFail;
        MenuObject.Instance.onUpgradeCardStar -= onUpgradeCardStar;
        MenuObject.Instance.onLevelupAllEquipOK -= onLevelupAllEquipOK;
        MenuObject.Instance.onCardEnhanceOK -= onCardEnhanceOK;
        // After unsubscribing, MenuObject's On_LocCoinReset and On_LocSkillPointReset are called
        // as part of leaving this panel.
        MenuObject.Instance.On_LocCoinReset();
        MenuObject.Instance.On_LocSkillPointReset();
    }

    #region init Player Info
    private void Init()
    {
        InitDelegate();
        // DefaultType is reused only when a remembered card is still pending and sits in the same
        // bag slot as the selected card. Otherwise the properties tab (0) opens.
        if (m_ResetCardInfo != null && m_SelectCard != null && m_ResetCardInfo.BagSlot == m_SelectCard.BagSlot)
        {
            InitSelectObj(DefaultType);
        }
        else
        {
            InitSelectObj(0);
        }
    }

    private void InitDelegate()
    {
        m_PropertiesBtn.AddClickDelegate(PropertiesDelegate);
        m_SkillBtn.AddClickDelegate(SkillDelegate);
        m_UpgradeBtn.AddClickDelegate(UpgradeDelegate);
        m_AdvanceBtn.AddClickDelegate(AdvanceDelegate);
        m_DevilFruitBtn.AddClickDelegate(DevilFruitDelegate);
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_LeftBtn.AddClickDelegate(LeftDelegate);
        m_RightBtn.AddClickDelegate(RightDelegate);
    }

    /// <summary>
    /// Set calls this method, but Reset does not. So the fragment layout from InitCardInfoState is
    /// applied only when a card is set, not when cycling through cards.
    /// </summary>
    private void InitInfo()
    {
        InitInfoSelectCard();
        InitCardInfoState();
    }

    /// <summary>
    /// Every red icon in the list is given the current card, including a null one.
    /// </summary>
    private void ResetCardIcon()
    {
        for (int i = 0; i < m_CardRedIconList.Count; i++)
        {
            m_CardRedIconList[i].Set(m_SelectCard);
        }
    }

    private void InitInfoSelectCard()
    {
        m_LobbyCardPropertiesObj.Set(m_SelectCard);
        m_LobbyCardSkillObj.Set(m_SelectCard);
        m_LobbyCardUpgradeObj.Set(m_SelectCard);
        m_LobbyCardAdvanceObj.Set(m_SelectCard);
        m_LobbyCardInfoObj.Set(m_SelectCard);
        m_LobbyCardDevilFruitObj.Set(m_SelectCard);

        // 重置Temp Card info
        m_ResetCardInfo = null;
    }

    /// <summary>
    /// Fragment cards cannot use the upgrade, advance or devil fruit views. Those three views are
    /// moved to -6000 and their buttons hidden, while non-fragments get the views at the origin and
    /// the buttons shown.
    /// </summary>
    private void InitCardInfoState()
    {
        if (m_SelectCard == null)
        {
            return;
        }
        bool tFlag = m_SelectCard.IsFragment;
        float tPosFix = tFlag ? -6000 : 0;
        m_LobbyCardUpgradeObj.gameObject.transform.localPosition = new Vector3(tPosFix, tPosFix, 0);
        m_LobbyCardAdvanceObj.gameObject.transform.localPosition = new Vector3(tPosFix, tPosFix, 0);
        m_LobbyCardDevilFruitObj.gameObject.transform.localPosition = new Vector3(tPosFix, tPosFix, 0);

        m_DevilFruitBtn.gameObject.SetActive(!tFlag);
        m_AdvanceBtn.gameObject.SetActive(!tFlag);
        m_UpgradeBtn.gameObject.SetActive(!tFlag);
    }

    /// <summary>
    /// Writes the tab both to the static DefaultType and to this instance, then repositions the
    /// views.
    /// </summary>
    private void InitSelectObj(int _Type)
    {
        DefaultType = _Type;
        m_ShowObjType = _Type;
        InitObj();
    }

    /// <summary>
    /// Example: with m_ShowObjType 1, only the skill view sits at (0,0,0), and the other four sit
    /// at (-6000,-6000,0).
    /// </summary>
    private void InitObj()
    {
        bool tFlag = m_ShowObjType == 0 ? true : false;
        float tPosFix = tFlag ? 0 : -6000;
        m_LobbyCardPropertiesObj.gameObject.transform.localPosition = new Vector3(tPosFix, tPosFix, 0);
        tFlag = m_ShowObjType == 1 ? true : false;
        tPosFix = tFlag ? 0 : -6000;
        m_LobbyCardSkillObj.gameObject.transform.localPosition = new Vector3(tPosFix, tPosFix, 0);
        tFlag = m_ShowObjType == 2 ? true : false;
        tPosFix = tFlag ? 0 : -6000;
        m_LobbyCardUpgradeObj.gameObject.transform.localPosition = new Vector3(tPosFix, tPosFix, 0);
        tFlag = m_ShowObjType == 3 ? true : false;
        tPosFix = tFlag ? 0 : -6000;
        m_LobbyCardAdvanceObj.gameObject.transform.localPosition = new Vector3(tPosFix, tPosFix, 0);
        tFlag = m_ShowObjType == 4 ? true : false;
        tPosFix = tFlag ? 0 : -6000;
        m_LobbyCardDevilFruitObj.gameObject.transform.localPosition = new Vector3(tPosFix, tPosFix, 0);
    }
    #endregion

    #region inner delegate
    private void PropertiesDelegate(GameObject _Obj)
    {
        InitSelectObj(0);
    }

    private void SkillDelegate(GameObject _Obj)
    {
        InitSelectObj(1);
    }

    private void UpgradeDelegate(GameObject _Obj)
    {
        InitSelectObj(2);
    }

    private void AdvanceDelegate(GameObject _Obj)
    {
        InitSelectObj(3);
    }

    private void DevilFruitDelegate(GameObject _Obj)
    {
        InitSelectObj(4);
    }
    private void BackDelegate(GameObject _Obj)
    {
        OnPopBackDelegate();
    }
    private void LeftDelegate(GameObject _Obj)
    {
        NextCard(false);
    }
    private void RightDelegate(GameObject _Obj)
    {
        NextCard(true);
    }
    /// <summary>
    /// Unlike the other panels, back always returns to HomeRoleLobby_Panel, ignoring TempData.
    /// </summary>
    private void OnPopBackDelegate()
    {
        PanelManagerCtrl.BringIn("HomeRoleLobby_Panel" , SwitchType.None);
    }
    #endregion

    #region delegate card
    /// <summary>
    /// 往前一張 或往後一張
    /// </summary>
    /// <param name="_Flag">true右false左</param>
    private void NextCard(bool _Flag)
    {
        // tCardInfo starts with all normal cards keyed by real ID. Each search removes the entries
        // it passes, so the third search only sees what the first two did not reach.
        Dictionary<int, List<int>> tCardInfo = CardTool.GetAllNormalCard();

        // First search: battle-ready cards sorted by CardSortPowerStartLevel, matched on ID.
        List<CardInfo> tCardIDList = CardTool.CanBattleCards();
        tCardIDList.Sort(CardTool.CardSortPowerStartLevel);
        int findId = -1;
        for(int i = 0 , max = tCardIDList.Count ; i < max ; ++i)
        {
            int tRealId = CardTool.CardRealID(tCardIDList[i]);
            if (tCardInfo.ContainsKey(tRealId))
            {
                tCardInfo.Remove(tRealId);
            }
            if(tCardIDList[i].ID == m_SelectCard.ID)
            {
                findId = i ; 
                break;
            }
        }//find Finish.
        if(findId != -1)
        {
            // CalFindID already wraps within 0..Count-1, so the else branch below is only a
            // fallback to the first card.
            findId = CalFindID(findId, _Flag, tCardIDList.Count);

            if (findId >= 0 && findId <= tCardIDList.Count - 1)
            {
                Reset(tCardIDList[findId]);
            }
            else
            {
                Reset(tCardIDList[0]);
            }
        }
        else
        {
            //如果不是卡牌背包，可能是還沒有升階的假卡牌。
            List<CardInfo> tCardSplitList = CardTool.GetCardSplit();
            tCardSplitList.Sort(CardTool.SortNum);
            for (int i = 0, max = tCardSplitList.Count; i < max; ++i)
            {
                int tRealId = CardTool.CardRealID(tCardSplitList[i]);
                if (tCardInfo.ContainsKey(tRealId))
                {
                    tCardInfo.Remove(tRealId);
                }
                if (tCardSplitList[i].DataID == m_SelectCard.DataID)
                {
                    findId = i;
                    break;
                }
            }
            if (findId != -1)
            {
                findId = CalFindID(findId, _Flag, tCardSplitList.Count);

                if (findId >= 0 && findId <= tCardSplitList.Count - 1)
                {
                    Reset(tCardSplitList[findId]);
                }
                else
                {
                    Reset(tCardSplitList[0]);
                }
            }
            else
            {//未收服的卡牌
                // Third search: for each remaining entry with a non-empty list, the card data of
                // its first ID is collected and sorted, then matched on Id.
                List<CardData> tCardList = new List<CardData>();
                foreach(KeyValuePair<int , List<int>> tPair in tCardInfo)
                {
                    List<int> tIDList = tPair.Value;
                    if (tIDList.Count > 0 && DataManager.Instance.CardData.ContainsKey(tIDList[0]))
                    {
                        tCardList.Add(DataManager.Instance.CardData[tIDList[0]]);
                    }
                }
                tCardList.Sort(CardTool.SortDemonsNotYetCapturedData);

                for (int i = 0, max = tCardList.Count; i < max; ++i)
                {
                    if (tCardList[i].Id == m_SelectCard.DataID)
                    {
                        findId = i;
                        break;
                    }
                }
             
                // If nothing matched, findId is still -1. CalFindID then turns it into 0 when
                // moving right, or into the last index when moving left.
                findId = CalFindID(findId, _Flag, tCardList.Count);

                // If the found card data's Id is also an item ID, the new CardInfo is built from
                // that item's MergeId. Otherwise it is built from the card data's Id.
                if (DataManager.Instance.ItemData.ContainsKey(tCardList[findId].Id))
                {
                    int tFirstId = DataManager.Instance.ItemData[tCardList[findId].Id].MergeId;
                    if (findId >= 0 && findId <= tCardList.Count - 1)
                    {
                        Reset(new CardInfo(tFirstId));
                    }
                    else
                    {
                        Reset(new CardInfo(tFirstId));
                    }
                }
                else
                {
                    if (findId >= 0 && findId <= tCardList.Count - 1)
                    {
                        Reset(new CardInfo(tCardList[findId].Id));
                    }
                    else
                    {
                        Reset(new CardInfo(tCardList[0].Id));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Wraps the step around the list. With _max 5, index 4 moving right gives 5, which wraps to 0;
    /// index 0 moving left gives -1, which wraps to 4.
    /// </summary>
    private int CalFindID(int findID , bool _Flag , int _max)
    {
        findID += _Flag ? 1 : -1;
        if (findID < 0)
        {
            findID = _max - 1;
        }
        else if( findID > _max - 1)
        {
            findID = 0;
        }
        return findID;
    }
    #endregion

    #region menu object method
    /// <summary>
    /// Only starts the model animation and the advance view's response. The card data itself is
    /// refreshed later, when onLobbyCardEvolveAnimEnd fires.
    /// </summary>
    private void On_CardEvolveOK()
    {
        if (m_SelectCard == null)
        {
            return;
        }
        MenuObject.Instance.OnDoMoelAnimation();
        m_LobbyCardAdvanceObj.OnCardEvolveOK();
    }

    /// <summary>
    /// The popup appears only when the card has a non-zero required evolve level, and that level
    /// fills {0} of the localized text.
    /// </summary>
    private void onCardEvolveFailLevel()
    {
        if (m_SelectCard != null && m_SelectCard.NeedEvolveLevel != 0)
        {
            PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("UI_LimitLevel_Card"), m_SelectCard.NeedEvolveLevel), null);
        }
    }

    private void On_LevelUpSkill(int skillID)
    {
        UISoundManager.instance.Play("UI_Success");
        m_LobbyCardSkillObj.On_LevelUpSkill(skillID);
    }

    private void On_LevelUpCardOK(int totalExp)
    {
        UISoundManager.instance.Play("UI_Success");
        m_LobbyCardUpgradeObj.On_LevelUpCardOK(totalExp);
    }

    private void onUpgradeCardStar()
    {
        UISoundManager.instance.Play("UI_Success");
        MenuObject.Instance.OnDoMoelAnimation();
        m_LobbyCardInfoObj.onUpgradeCardStar();
    }

    /// <summary>
    /// The sound always plays. The card is reloaded from PlayerInfomation only when the source is
    /// the card bag and that slot exists.
    /// </summary>
    private void onLevelupAllEquipOK(int srcbagID, int srcslot)
    {
        UISoundManager.instance.Play("UI_Upgrade");
        if (srcbagID == GameEnum.BAG_CARD && PlayerInfomation.Instance.CardData.ContainsKey(srcslot))
        {
            Reset(PlayerInfomation.Instance.CardData[srcslot]);
        }
    }

    /// <summary>
    /// The card is re-read from PlayerInfomation by its bag slot, so the views show the enhanced
    /// values.
    /// </summary>
    private void onCardEnhanceOK()
    {
        UISoundManager.instance.Play("UI_Success");
        if (m_SelectCard != null && PlayerInfomation.Instance.CardData.ContainsKey(m_SelectCard.BagSlot))
        {
            Reset(PlayerInfomation.Instance.CardData[m_SelectCard.BagSlot]);
        }
    }

    private void onLevelUpCardOK(int total)
    {
        if (m_SelectCard == null)
        {
            return;
        }
        int tId = m_SelectCard.BagSlot;
    }
    #endregion

    #region menuObj delegate

    private void onLobbyCardEvolveAnimEnd()
    {
        UISoundManager.instance.Play("UI_Success");
        ResetCardInfo();
    }

    private void onLobbyCardLevelUpAnimEnd()
    {
        ResetCardInfo();
    }

    private void onLobbyCardUpgradeStarAnimEnd()
    {
        ResetCardInfo();
    }

    private void onResetIcon()
    {
        ResetCardIcon();
    }

    private void onCardLevelupEquipFail()
    {
        ResetCardInfo();
    }

    /// <summary>
    /// Called when animations end or an equipment level-up fails. It rebuilds the selected card
    /// through CardTool.GetNewCardInfo and refreshes the views without changing the layout.
    /// </summary>
    private void ResetCardInfo()
    {
        if (m_SelectCard == null)
        {
            return;
        }
        Reset(CardTool.GetNewCardInfo(m_SelectCard));
    }
    #endregion

    #region Set method
    //註冊全局
    private static CardInfo m_ResetCardInfo = null;
    //設置
    public void Set(CardInfo _Info)
    {
        m_SelectCard = _Info;
        InitInfo();
        ResetCardIcon();
    }

    /// <summary>
    /// Unlike Set, this does not run InitCardInfoState, so the fragment layout and the visibility
    /// of the upgrade, advance and devil fruit buttons stay as they were.
    /// </summary>
    public void Reset(CardInfo _Info)
    {
        m_SelectCard = _Info;
        InitInfoSelectCard();
        ResetCardIcon();
    }
    #endregion
}
