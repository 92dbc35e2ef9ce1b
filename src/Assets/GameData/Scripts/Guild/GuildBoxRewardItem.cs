/*
 * Drives a row of guild reward boxes and the arrows between them. Start subscribes to three
 * MenuObject events and asks the server for the daily box status. The reply handler gives every
 * box slot a state from the reward table, the player's boxID and the GuildDailyStatus map, then
 * lights the arrows up to boxID. Later buy and unlock acknowledgements change single slots in
 * place. OnDestroy removes the same three handlers that Start adds.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildBoxRewardItem : MonoBehaviour
{
    [SerializeField]
    private List<GuildBoxSmallItem> m_BoxList = new List<GuildBoxSmallItem>();
    [SerializeField]
    private List<GuildArrowItem> m_ArrowList = new List<GuildArrowItem>();

    void Start()
    {
        MenuObject.Instance.onBuyShopCardBagForGuildboxAck += new MenuObject.on_BuyShopCardBagForGuildboxAck(OnBuyShopCardBagForGuildboxAck);
        MenuObject.Instance.onGuild_UnlockBoxResult += new MenuObject.on_Guild_UnlockBoxResult(OnGuild_UnlockBoxResult);

        MenuObject.Instance.on_GuildDailyStatus_rsponse += new MenuObject.voidDelegate(On_GuildDailyStatus_rsponse);
        // The request goes out after the handlers are attached, so On_GuildDailyStatus_rsponse is
        // already listening when the reply comes; the wait overlay is shown while it is pending.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDailyStatus_request());
        PanelManagerCtrl.ShowWait();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onBuyShopCardBagForGuildboxAck -= new MenuObject.on_BuyShopCardBagForGuildboxAck(OnBuyShopCardBagForGuildboxAck);
        MenuObject.Instance.on_GuildDailyStatus_rsponse -= new MenuObject.voidDelegate(On_GuildDailyStatus_rsponse);
        MenuObject.Instance.onGuild_UnlockBoxResult -= new MenuObject.on_Guild_UnlockBoxResult(OnGuild_UnlockBoxResult);
    }

    void On_GuildDailyStatus_rsponse()
    {
        // Arrows are cleared first and then recomputed by UpdateArrowState once every slot has its
        // box id.
        for (int i = 0; i < m_ArrowList.Count; i++)
        {
            m_ArrowList[i].Set(false);
        }
        int Index = 0;
        // Slots are filled in the table's enumeration order, one per entry, so m_BoxList needs at
        // least as many slots as the table has entries. Example: keys 1, 2 and 3, boxID 2 and a
        // status map holding key 1 give states 2, 1 and 0.
        foreach (KeyValuePair<int, GuildBoxRewardData> kvp in DataManager.Instance.GuildBoxRewardData)
        {
            int Ket = kvp.Key;
            if (PlayerInfomation.Instance.GuildDailyStatus.ContainsKey(Ket))
            {
                m_BoxList[Index].Set(Ket, 2);
                Index++;
            }
            else if (PlayerInfomation.Instance.boxID >= Ket && !PlayerInfomation.Instance.GuildDailyStatus.ContainsKey(Ket))
            {
                m_BoxList[Index].Set(Ket, 1);
                Index++;
            }
            else
            {
                m_BoxList[Index].Set(Ket, 0);
                Index++;
            }
        }
        UpdateArrowState();
    }

    void UpdateArrowState()
    {
        // Arrow i follows box slot i and is lit when that box's id is at most boxID; slots beyond
        // the arrow count are skipped.
        for (int i = 0; i < m_BoxList.Count; i++)
        {
            if (m_BoxList[i].BoxId <= PlayerInfomation.Instance.boxID)
            {
                if (i < m_ArrowList.Count)
                {
                    m_ArrowList[i].Set(true);
                }
            }
            else
            {
                if (i < m_ArrowList.Count)
                {
                    m_ArrowList[i].Set(false);
                }
            }
        }
    }

    void OnBuyShopCardBagForGuildboxAck(int BoxId, VecItemInfoSimple cardVec)
    {
        // The purchase ack opens the reward dialog with the returned cards and moves the matching
        // slot to state 2, which disables its button.
        PanelManagerCtrl.ShowDialog("GuildBoxReward_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_GuildBoxReward>("GuildBoxReward_Dlg").Set(cardVec);
        for (int i = 0; i < m_BoxList.Count; i++)
        {
            if (m_BoxList[i].BoxId == BoxId)
            {
                m_BoxList[i].Set(BoxId, 2);
            }
        }
    }

    void OnGuild_UnlockBoxResult(int BoxId)
    {
        // Only the slot with the unlocked id changes to state 1; the arrows read PlayerInfomation
        // boxID, so they move only as far as that value has been advanced.
        for (int i = 0; i < m_BoxList.Count; i++)
        {
            if (m_BoxList[i].BoxId == BoxId)
            {
                m_BoxList[i].Set(BoxId, 1);
                UpdateArrowState();
            }
        }
    }
}
