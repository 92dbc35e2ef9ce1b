/*
 * Lets the player build a team deck by picking cards from a list component
 * (m_TeamCardSelect_TeamItem) while m_TeamItem holds the deck being edited. Start registers a
 * back-input handler and wires the buttons and list events. The list asks on_PreSelectCard before
 * a pick, reports picks to OnSelectBound (which adds or removes cards), and gets the team's cards
 * through on_EndInit. Callers use Set to load a deck and choose which OK button shows. OK raises
 * onButtondelegate and saves the pre-battle deck, and the panel closes afterwards only in
 * auto-destroy mode.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Panel_TeamCardSet : MonoBehaviour
{
    public delegate void OnButtondelegate(DeckInfo pDeckInfo);

    public delegate void OnButtonClosedelegate();

    [SerializeField]
    private TweenScale m_Tween;

    [SerializeField]
    private XUIButton m_BGBackBtn;

    [SerializeField]
    private XUIButton m_BackBtn;

    [SerializeField]
    private XUIButton m_OkBtn;

    [SerializeField]
    private XUIButton m_MyMaresBtn;

    [SerializeField]
    private XUIButton m_GuildBtn;

    [SerializeField]
    private XUIButton m_TeamBtn;

    [SerializeField]
    private TeamCardSelect_AllItem m_TeamCardSelect_TeamItem;

    [SerializeField]
    private TeamItem m_TeamItem;

    /// <summary>
    /// Alternate OK button, shown instead of m_OkBtn when Set is called with DefCard true; both
    /// buttons run OKDelegate.
    /// </summary>
    [SerializeField]
    private XUIButton m_DefOKBtn;

    /// <summary>
    /// Set only by the two-argument Set; it is false otherwise, so OK leaves the panel open.
    /// </summary>
    private bool m_IsAutoDestroyDlg;

    /// <summary>
    /// Raised by OKDelegate with the team item's live DeckInfo, before the deck is saved.
    /// </summary>
    public event OnButtondelegate onButtondelegate;

    /// <summary>
    /// Raised on every close that goes through PopDestroyPanelDelegate, whether from the back
    /// button or registered input.
    /// </summary>
    public event OnButtonClosedelegate onButtonClosedelegate;

    private void Start()
    {
        // Input uses the same close path as the back button; OnDestroy unregisters it so the
        // handler stops being called after the panel is gone.
        InputManager.Instance.Register(PopDestroyPanelDelegate);

        Init();
    }

    private void OnDestroy()
    {
        // Passes true, the opposite of the false that Set passes.
        MenuObject.Instance.On_HidePanel(true);
        InputManager.Instance.UnRegister(PopDestroyPanelDelegate);
    }

    private void Init()
    {
        // Opens on the "all" tab so the card list starts visible.
        InitPosition(0);
        InitBtnDelegate();
        InitMyTeamDelegate();
        InitAllCardList();
        InitTeamList();
    }

    private void SetInfo(DeckInfo _DeckInfo)
    {
        m_TeamItem.Set(_DeckInfo);
    }

    /// <summary>
    /// Type 0 puts the list at the origin, while 1 and 2 move it to (-6000,-6000) instead of
    /// deactivating it; any other value leaves the position unchanged.
    /// </summary>
    private void InitPosition(int _Type)
    {
        if (_Type == 0)
        {
            // 全部
            m_TeamCardSelect_TeamItem.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (_Type == 1)
        {
            // 好友
            m_TeamCardSelect_TeamItem.transform.localPosition = new Vector3(-6000, -6000, 0);
        }
        else if (_Type == 2)
        {
            // 隊伍
            m_TeamCardSelect_TeamItem.transform.localPosition = new Vector3(-6000, -6000, 0);
        }
    }

    /// <summary>
    /// The CardSlot dictionary is new but the CardInfo values are shared, so adding or removing
    /// slots on the copy leaves the source alone; Clear ensures only the source's entries end up in
    /// it.
    /// </summary>
    private DeckInfo CopyDeckInfo(DeckInfo pDeckInfo)
    {
        DeckInfo tDeckInfo = new DeckInfo();
        tDeckInfo.ID = pDeckInfo.ID;
        tDeckInfo.LeaderTeamSlot = pDeckInfo.LeaderTeamSlot;
        tDeckInfo.CardSlot.Clear();
        foreach (KeyValuePair<int, CardInfo> item in pDeckInfo.CardSlot)
        {
            // Keys come from the source dictionary, so Add never meets a duplicate key.
            tDeckInfo.CardSlot.Add(item.Key, item.Value);
        }
        return tDeckInfo;
    }

    #region 初始化按鈕
    /// <summary>
    /// 初始化按鈕
    /// </summary>
    private void InitBtnDelegate()
    {
        m_BackBtn.AddClickDelegate(DestroyPanelDelegate);
        m_OkBtn.AddClickDelegate(OKDelegate);
        m_DefOKBtn.AddClickDelegate(OKDelegate);
        // Tab buttons map to types: m_MyMaresBtn is 0, m_GuildBtn is 1, m_TeamBtn is 2.
        m_MyMaresBtn.AddClickDelegate(AllDelegate);
        m_GuildBtn.AddClickDelegate(FriendDelegate);
        m_TeamBtn.AddClickDelegate(TeamDelegate);
    }

    #endregion

    #region 我的隊伍

    private void InitMyTeamDelegate()
    {
        // Cards that the team item reports through HideSelect are handed on to the list by
        // onHideSelect.
        m_TeamItem.onHideSelect += new TeamItem.HideSelect(onHideSelect);
    }

    #endregion

    #region 全部馬匹列表
    /// <summary>
    /// 顯示全部的
    /// </summary>
    private void InitAllCardList()
    {
        // Picks arrive here as (selected, card) pairs.
        m_TeamCardSelect_TeamItem.on_SelectCard += new TeamCardSelect_AllItem.On_SelectCard(OnSelectBound);
        m_TeamCardSelect_TeamItem.on_SelectChange += OnSelectChange;

        // Returns true to block a pick when the team is full.
        m_TeamCardSelect_TeamItem.on_PreSelectCard += on_PreSelectCard;

        m_TeamCardSelect_TeamItem.on_EndInit += on_EndInit;

    }

    

    //移動我的卡牌
    private void onHideSelect(CardInfo pCardInfo)
    {
        // Cards in the GameEnum.BAG_GuildEmplpy bag are not forwarded; every other card is passed
        // to the list.
        if (pCardInfo.BagID == GameEnum.BAG_GuildEmplpy)
        {
        }
        else
        {
            m_TeamCardSelect_TeamItem.onHideSelect(pCardInfo);
        }
    }

    private bool CheckSomeCardID(CardInfo _Info)
    {
        return false;
    }

    //檢查是否存在EMPLOY
    private bool Check_EmployCardHave()
    {
        return false;
    }

    /// <summary>
    /// Answers the list's end-of-init request with the team item's current cards.
    /// </summary>
    private List<CardInfo> on_EndInit()
    {
        return m_TeamItem.GetCardInfo();
    }

    //我的隊伍 膊選卡牌
    private void OnSelectBound(bool _IsSelect, CardInfo _Info)
    {
        // A selection toggles by bag slot: if the deck already holds _Info.BagSlot the card is
        // removed, otherwise it is added. A deselection always removes the card.
        if (_IsSelect)
        {
            
            if (CheckSomeCardID(_Info))
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_EmploySomeCardID"), null);
                return;
            }

            if (m_TeamItem.m_DeckInfo.IsHaveCard(_Info.BagSlot))
            {
                m_TeamItem.RemoveCard(_Info);
            }
            else
            {
                m_TeamItem.AddCard(_Info);
            }

        }
        else
        {
            m_TeamItem.RemoveCard(_Info);
        }

        
    }

    //選擇卡牌
    private bool on_PreSelectCard(CardInfo _Info)
    {
            // Shows the "tCardTeamFull" popup and returns true when the team is full; otherwise
            // returns false.
            if (m_TeamItem.IsFullCard())
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tCardTeamFull"), null);
                return true;
            }

        return false;
    }


    //區分已經卡牌
    private void OnSelectChange(List<DeckItem_Select> tList)
    {
        // A snapshot of the deck's cards, matched against each list item with IsEqual.
        List<CardInfo> tCardInfoList = new List<CardInfo>(m_TeamItem.m_DeckInfo.CardSlot.Values);

        for (int i = 0; i < tList.Count; i++)
        {

            DeckItem_Select tTeamCardSelect_AllItem = tList[i].gameObject.GetComponent<DeckItem_Select>();
            bool itemSelect = false;

            for (int k = 0; k < tCardInfoList.Count; k++)
            {
                CardInfo tInfo = tCardInfoList[k];
                // Only matching items are set to selected; unmatched items keep their state,
                // unlike in SwapTeamCard, which sets every item.
                if (tTeamCardSelect_AllItem.Card.Info.IsEqual(tInfo)) 
                {
                    itemSelect = true;
                    tTeamCardSelect_AllItem.Select(itemSelect);
                    break;
                }
            }
        }
    }


    //當選擇員工
    private void OnSelectEmployCard(bool _IsSelect, CardInfo _Info, long _PlayerID)
    {
    }

    //是否允許被選擇
    private bool onCanSelectCard(bool _IsSelect, CardInfo _Info, long _PlayerID)
    {
        // Checks run in order and the first one that hits shows its popup and returns true; a
        // deselection always returns false. The full-team message is formatted with
        // GameEnum.TeamMaxNum.
        if (_IsSelect)
        {
            //如果已經存在 
            if (CheckSomeCardID(_Info))
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_EmploySomeCardID"), null);
                return true;
            }

            if (Check_EmployCardHave())
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_Check_EmployCardHave") , null);
                return true;
            }

            if (m_TeamItem.IsFullCard())
            {
                string tString = string.Format(StringLoc.Loc("eCardSelectBaxMax") , GameEnum.TeamMaxNum);
                PanelManagerCtrl.ShowPopup(tString, null);
                return true;
            }
        }
        return false;
    }
    #endregion

    //我的隊伍列表
    private void InitTeamList()
    {
    }   

    private void OpenSwapDlg(DeckInfo _DeckInfo)
    {
        // The copy goes to Reset and to the list, and the team item is then set to the original
        // deck by SwapTeamCard.
        DeckInfo DelCardInfo = CopyDeckInfo(_DeckInfo);
        m_TeamItem.Reset(DelCardInfo);

        m_TeamCardSelect_TeamItem.AddTeamCardList(DelCardInfo);

        SwapTeamCard(_DeckInfo);
    }


    private void SwapTeamCard(DeckInfo pDeckInfo)
    {
        // Every list item is then set selected exactly when its card IsEqual to one in the deck;
        // for example, a 3-card deck against 10 items selects 3 and deselects 7.
        m_TeamItem.Set(pDeckInfo);
        List<CardInfo> tCardInfoList = new List<CardInfo>(m_TeamItem.m_DeckInfo.CardSlot.Values);
        List<DeckItem_Select> itemList = m_TeamCardSelect_TeamItem.GetAllItem();

        for (int i = 0; i < itemList.Count; i++)
        {

            DeckItem_Select tTeamCardSelect_AllItem = itemList[i].gameObject.GetComponent<DeckItem_Select>();
            bool itemSelect = false;

            for (int k = 0; k < tCardInfoList.Count; k++)
            {
                CardInfo tInfo = tCardInfoList[k];

                if (tTeamCardSelect_AllItem.Card.Info.IsEqual(tInfo))
                {
                    itemSelect = true;
                    break;
                }
            }

            tTeamCardSelect_AllItem.Select(itemSelect);
        }

        MenuObject.Instance.On_AddTeamCard();
    }
    /// <summary>
    /// 確定按鈕
    /// </summary>
    /// <param name="gOBj"></param>
    private void OKDelegate(GameObject gOBj)
    {
        if (onButtondelegate != null)
        {
            // Listeners receive the live m_DeckInfo, not a copy.
            onButtondelegate(m_TeamItem.m_DeckInfo);
        }

        // Saved whether or not anyone listens to onButtondelegate.
        CardTool.SavePreBattleDeck(m_TeamItem.GetCardInfo());


        // Without auto-destroy the panel stays open after OK.
        if (m_IsAutoDestroyDlg)
        {
            DestroyDialog();
        }

    }

    /// <summary>
    /// 關閉視窗
    /// </summary>
    /// <param name="gOBj"></param>
    private void DestroyPanelDelegate(GameObject gOBj)
    {
        PopDestroyPanelDelegate();
    }
    private void PopDestroyPanelDelegate()
    {
        if (onButtonClosedelegate != null)
        {
            onButtonClosedelegate();
        }
        DestroyDialog();
    }

    //type == 0
    private void AllDelegate(GameObject gOBj)
    {
        InitPosition(0);
    }

    //type == 1
    private void FriendDelegate(GameObject gOBj)
    {
        InitPosition(1);
    }

    //type == 2
    private void TeamDelegate(GameObject gOBj)
    {
        InitPosition(2);
    }

    /// <summary>
    /// 清理資料
    /// </summary>
    private void DestroyDialog()
    {
        // Closing goes through PanelManagerCtrl, keyed by this GameObject's name.
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    #region 外部使用set
    /// <summary>
    /// 外部調用
    /// </summary>
    /// <param name="_DeckInfo"></param>
    public void Set(DeckInfo _DeckInfo)
    {
        // The one-argument form leaves the button visibility and m_IsAutoDestroyDlg untouched.
        MenuObject.Instance.On_HidePanel(false);
        SetInfo(_DeckInfo);
    }

    public void Set(DeckInfo _DeckInfo, bool DefCard)
    {
        MenuObject.Instance.On_HidePanel(false);
        SetInfo(_DeckInfo);
        m_IsAutoDestroyDlg = DefCard;
        // Exactly one OK button stays active: the default one in auto-destroy mode, the normal one
        // otherwise.
        if (DefCard)
        {
            m_DefOKBtn.gameObject.SetActive(true);
            m_OkBtn.gameObject.SetActive(false);
        }
        else
        {
            m_DefOKBtn.gameObject.SetActive(false);
            m_OkBtn.gameObject.SetActive(true);
        }
    }
    public void SetPrefab(GameObject gObj)
    {
        m_TeamCardSelect_TeamItem.SetPrefab(gObj);
    }
    /// <summary>
    /// Same as the single-argument SetPrefab, but it also sets the list's grid height.
    /// </summary>
    public void SetPrefab(GameObject gObj, float _Hight)
    {
        m_TeamCardSelect_TeamItem.SetPrefab(gObj);
        m_TeamCardSelect_TeamItem.SetGridHight(_Hight);
    }
    #endregion
}
