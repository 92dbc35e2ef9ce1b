/*
 * Shows the player's defence deck (DefDeck) in card slots, with its total power. Start subscribes
 * UpdateTeamCardList to MenuObject's onlinktoCardArray event, and OnDestroy removes it. Whenever
 * that event fires, the slots and the power label are reloaded from DefDeck. The replace button
 * opens the TeamCardSet dialog on DefDeck. The dialog's callback stamps the returned deck with
 * GameEnum.DefTeamID and passes it to CardTool.linktoCardArray.
 */
using UnityEngine;
using System.Collections.Generic;


public class PVPTeamItem : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_ReplaceBtn;
    [SerializeField]
    private List<Cardholder> m_CardList = new List<Cardholder>();
    [SerializeField]
    private NGUILabel m_TeamPower;



    public int TeamID = 0;
    public bool IsSwap = false;



    void Start()
    {
        MenuObject.Instance.onlinktoCardArray += new MenuObject.on_linktoCardArray(UpdateTeamCardList);
        Init();
    }

    void OnDestroy()
    {
        // A new delegate instance still unsubscribes, because delegate equality compares the
        // target and the method.
        MenuObject.Instance.onlinktoCardArray -= new MenuObject.on_linktoCardArray(UpdateTeamCardList);
    }

    void Init()
    {
        if (m_ReplaceBtn != null)
        {
            m_ReplaceBtn.AddClickDelegate(ReplaceDelegate);
        }

        InitTeamCardList();
        InitAddTeamCardDelegate();
        InitTeamDetails();
    }
    void InitAddTeamCardDelegate()
    {
        for (var i = 0; i < m_CardList.Count; i++)
        {
        }
    }

    void InitTeamCardList()
    {
        DeckInfo deck = PlayerInfomation.Instance.DefDeck;
        // Slot i shows deck card i, or is cleared when that index has no card.
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (deck.GetCard(i) != null)
            {
                m_CardList[i].Set(deck.GetCard(i));
            }
            else
            {
                m_CardList[i].MakeEmpty();
            }
        }
    }
    void ReplaceDelegate(GameObject gObj)
    {
        SwapTeamCard();

    }

    void SwapTeamCard()
    {

        // 显示区域选择英雄界面
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet _cardsetDlg = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        _cardsetDlg.Set(PlayerInfomation.Instance.DefDeck, true);
        // The DeckInfo overload of SwapTeamCard is the one subscribed, picked by the delegate's
        // signature.
        _cardsetDlg.onButtondelegate += (SwapTeamCard);


    }
    void SwapTeamCard(DeckInfo pDeckInfo)
    {
        // The returned deck is stamped as the default team before it is linked.
        pDeckInfo.ID = GameEnum.DefTeamID;

        CardTool.linktoCardArray(pDeckInfo);

    }
    void InitTeamDetails()
    {
        m_TeamPower.text = string.Format(StringLoc.Loc("UI_PVPTeamPower"), GetTeamPower());
    }
    /// <summary>
    /// Only indexes within the slot count are summed. Three slots holding 200, nothing and 150 give
    /// 350.
    /// </summary>
    int GetTeamPower()
    {
        DeckInfo deck = null;
        int tTeamPower = 0;
        deck = PlayerInfomation.Instance.DefDeck;
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (deck.GetCard(i) != null)
            {
                tTeamPower = tTeamPower + deck.GetCard(i).Power;
            }

        }


        return tTeamPower;
    }

    public void UpdateTeamLeader()
    {
        DeckInfo deck = null;

        // Only a TeamID of 5 goes past this check.
        if (TeamID != 5)
        {
            return;
        }
        deck = PlayerInfomation.Instance.DefDeck;


        for (int i = 0; i < m_CardList.Count; i++)
        {
        }



    }

    /// <summary>
    /// pTeamID is not used; the refresh always reloads DefDeck.
    /// </summary>
    public void UpdateTeamCardList(int pTeamID)
    {

        InitTeamCardList();
        InitTeamDetails();


    }

    /// <summary>
    /// Performs the same refresh as UpdateTeamCardList, but takes no team id.
    /// </summary>
    public void AnimationUpdateTeamCardList()
    {
        InitTeamCardList();
        InitTeamDetails();
    }



}
