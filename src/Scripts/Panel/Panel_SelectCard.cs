/*
 * Set must run before OK is pressed. It stores the invitation and fills the selector with every
 * card the player holds, and OkDelegate reads both.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// SelectCard_Dlg: answering a friend's mine invitation, the player picks one of his cards able to mine
/// (a CardSelectPanel of DeckItem_Mine); OK accepts the invitation with that card (acceptInviteForMineHole).
/// </summary>
public class Panel_SelectCard : MonoBehaviour
{
    [SerializeField]
    private CardSelectPanel m_CardSelect;
    [SerializeField]
    private DeckItem_Mine m_PrefabMine;
    [SerializeField]
    private XUIButton m_OkBtn;
    [SerializeField]
    private XUIButton m_CloseBtn;

    private MineHoleInviteInfo m_InviteInfo;

    void Start()
    {
        m_OkBtn.AddClickDelegate(OkDelegate);
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    public void Set(MineHoleInviteInfo info)
    {
        m_InviteInfo = info;
        // With one pick allowed, OkDelegate sends only SelectItems[0].
        m_CardSelect.MaxSelect = 1;
        m_CardSelect.SetPrefab(m_PrefabMine.gameObject);
        // Passes a new list of the cards, so the selector does not hold the dictionary's live
        // value collection.
        m_CardSelect.Init(new List<CardInfo>(PlayerInfomation.Instance.CardData.Values));
    }

    void OkDelegate(GameObject tObj)
    {
        // With nothing picked, the tip shows and the dialog stays open for another try.
        if (m_CardSelect.SelectItems.Count == 0)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tTips_DeckEmpty"));
            return;
        }
        vectorInt slotvec = new vectorInt();
        // The server receives the card's bag slot, not its dictionary key.
        slotvec.Add(m_CardSelect.SelectItems[0].Card.Info.BagSlot);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.acceptInviteForMineHole(
            m_InviteInfo.ID, m_InviteInfo.inviteAccount, m_InviteInfo.inviteNickname, 1, slotvec));
        // The dialog closes right after sending; the wait screen covers the time until the reply.
        PanelManagerCtrl.ShowWait();
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void CloseDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
