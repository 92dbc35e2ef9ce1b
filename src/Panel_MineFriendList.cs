/*
 * Lists mine entries from the player's data in one grid, in two modes chosen by the tab buttons:
 * invitations received (mode 1) and mines the player assists (mode 2). Row objects are reused
 * across modes: existing rows are refilled or hidden, extra ones are made from a template, and
 * then the grid is repositioned. Server events from MenuObject remove or update rows, but each
 * handler returns early unless its mode is showing. Clicking a row closes the mine panel and this
 * dialog, opens the friend mine panel, and hands it the invite or assist record found by id.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_MineFriendList : MonoBehaviour
{
    [SerializeField]
    TweenScale m_TweenPanel;

    [SerializeField]
    XUIButton m_BgCloseBtn;
    [SerializeField]
    XUIButton m_CloseBtn;
    [SerializeField]
    XUIButton m_InviteBtn;
    [SerializeField]
    XUIButton m_OccupyBtn;
    [SerializeField]
    NGUIGrid m_Grid;
    [SerializeField]
    MineFriendItem m_MineFriendItem;

    List<MineFriendItem> m_MineFriendList = new List<MineFriendItem>();

    /// <summary>
    /// Holds 1 while the invite list is shown and 2 while the occupy list is shown; Start sets it
    /// through InviteDelegate.
    /// </summary>
    int isInvite = 1;
    void Start()
    {
        InputManager.Instance.Register(DestroyBackPanel);

        // Both subscriptions are removed in OnDestroy, so the events stop reaching this dialog
        // once it is gone.
        MenuObject.Instance.onRemoveMineHoleInvite += onRemoveMineHoleInvite;

        MenuObject.Instance.onUpdateMyAssistantMineInfo += onUpdateMyAssistantMineInfo;

        m_BgCloseBtn.AddClickDelegate(CloseBtnDelegate);
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
        m_InviteBtn.AddClickDelegate(InviteDelegate);
        m_OccupyBtn.AddClickDelegate(OccupyDelegate);

        // The dialog opens on the invite tab by running that tab's click handler.
        InviteDelegate(m_InviteBtn.gameObject);

    }
    void Update()
    {
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(DestroyBackPanel);
        MenuObject.Instance.onRemoveMineHoleInvite -= onRemoveMineHoleInvite;
        MenuObject.Instance.onUpdateMyAssistantMineInfo -= onUpdateMyAssistantMineInfo;
    }

    void onRemoveMineHoleInvite(long InviteID)
    {
        // Only the invite list holds invite ids, so in occupy mode the event is ignored.
        if (isInvite == 2) return;
        for (int i = 0, max = m_MineFriendList.Count; i < max; i++)
        {
            MineFriendItem item = m_MineFriendList[i];   
            if (item.m_ID == InviteID)
            {
                // The break is needed because RemoveAt shifts the later rows and max was read
                // before the loop. Detaching the row from the grid before Destroy, which waits
                // until the end of the frame, takes it out of the grid's children at once.
                m_MineFriendList.RemoveAt(i);
                item.gameObject.transform.parent = null;
                Object.Destroy(item.gameObject);
                break;
            }
        }
    }

    void onUpdateMyAssistantMineInfo(OperationResponse pOperation,MineHoleSimpleInfo pMineHoleSimpleInfo)
    {
        // Occupy rows change only while mode 2 is shown. Insert appends a row, Update refreshes
        // the row with the same mine id, and Remove deletes it the same way onRemoveMineHoleInvite
        // does.
        if (isInvite == 1) return;
        if (pOperation == OperationResponse.Insert)
        {
            // The last argument alternates by position: a new row added when there are 4 rows gets
            // true, and one added when there are 5 gets false.
            AddMineFriendItem(pMineHoleSimpleInfo.mineID, string.Format(StringLoc.Loc("tInvitationFrinedTip01"), pMineHoleSimpleInfo.mineOwnerNick), MineFriendItem.MineFriendType.Occupy, m_MineFriendList.Count % 2 == 0);
        }
        else if (pOperation == OperationResponse.Update)
        {
            for (int i = 0, max = m_MineFriendList.Count; i < max; i++)
            {
                MineFriendItem item = m_MineFriendList[i];
                if (item.m_ID == pMineHoleSimpleInfo.mineID)
                {
                    item.Set(pMineHoleSimpleInfo.mineID, string.Format(StringLoc.Loc("tInvitationFrinedTip01"), pMineHoleSimpleInfo.mineOwnerNick), MineFriendItem.MineFriendType.Occupy, m_MineFriendList.Count % 2 == 0);
                    break;
                }
            }
        }
        else if (pOperation == OperationResponse.Remove)
        {
            for (int i = 0, max = m_MineFriendList.Count; i < max; i++)
            {
                MineFriendItem item = m_MineFriendList[i];
                if (item.m_ID == pMineHoleSimpleInfo.mineID)
                {
                    m_MineFriendList.RemoveAt(i);
                    item.gameObject.transform.parent = null;
                    Object.Destroy(item.gameObject);
                    break;
                }
            }
        }
    }

    void InviteDelegate(GameObject tObj)
    {
        InitInviteList();
        isInvite = 1;  
    }

    void OccupyDelegate(GameObject tobj)
    {
        InitOccupyList();
        isInvite = 2; 
    }

    void InitInviteList()
    {
        // Existing rows are used first. With 3 rows and 5 invites, rows 0-2 are refilled and two
        // rows are added; with 5 rows and 3 invites, rows 3-4 are hidden but kept for later reuse.
        for (int i = 0; i < m_MineFriendList.Count; i++)
        {
            if (i < PlayerInfomation.Instance.MineHoleInviteInfoList.Count)
            {
                MineHoleInviteInfo tData = PlayerInfomation.Instance.MineHoleInviteInfoList[i];
                NGUITools.SetActive(m_MineFriendList[i].gameObject, true);
                m_MineFriendList[i].Set(tData.ID, string.Format(StringLoc.Loc("tInvitationFrinedTip"), tData.inviteNickname), MineFriendItem.MineFriendType.Invite, i % 2 == 0);
            }
            else
            {
                NGUITools.SetActive(m_MineFriendList[i].gameObject, false);
            }
        }
        // Starts at the current row count, so nothing is added when there are at least as many
        // rows as invites.
        for (int i = m_MineFriendList.Count; i < PlayerInfomation.Instance.MineHoleInviteInfoList.Count; i++)
        {
            MineHoleInviteInfo tData = PlayerInfomation.Instance.MineHoleInviteInfoList[i];
            AddMineFriendItem(tData.ID, string.Format(StringLoc.Loc("tInvitationFrinedTip"), tData.inviteNickname), MineFriendItem.MineFriendType.Invite, i % 2 == 0);
        }
        m_Grid.Reposition();
    }

    void InitOccupyList()
    {
        // Works like InitInviteList, but reads the assist list, whose entries are cast to
        // MineHoleSimpleInfo.
        for (int i = 0; i < m_MineFriendList.Count; i++)
        {
            if (i < PlayerInfomation.Instance.MyAssistantMineInfoList.Count)
            {
                MineHoleSimpleInfo tData = (MineHoleSimpleInfo)PlayerInfomation.Instance.MyAssistantMineInfoList[i];
                NGUITools.SetActive(m_MineFriendList[i].gameObject, true);
                m_MineFriendList[i].Set(tData.mineID, string.Format(StringLoc.Loc("tInvitationFrinedTip01"), tData.mineOwnerNick), MineFriendItem.MineFriendType.Occupy, i % 2 == 0);
            }
            else
            {
                NGUITools.SetActive(m_MineFriendList[i].gameObject, false);
            }
        }
        for (int i = m_MineFriendList.Count; i < PlayerInfomation.Instance.MyAssistantMineInfoList.Count; i++)
        {
            MineHoleSimpleInfo tData = (MineHoleSimpleInfo)PlayerInfomation.Instance.MyAssistantMineInfoList[i];
            AddMineFriendItem(tData.mineID, string.Format(StringLoc.Loc("tInvitationFrinedTip01"), tData.mineOwnerNick), MineFriendItem.MineFriendType.Occupy, i % 2 == 0);
        }
        m_Grid.Reposition();
    }

    void AddMineFriendItem(long id, string content, MineFriendItem.MineFriendType type, bool isVisble)
    {
        // Each new row is instantiated under the grid from the template item, wired to OnClickBtn,
        // filled, and appended to the end of the row list.
        GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_MineFriendItem.gameObject);
        MineFriendItem tData = tObj.GetComponent<MineFriendItem>();
        tData.onClickBtn = OnClickBtn;
        tData.Set(id, content, type, isVisble);
        m_MineFriendList.Add(tData);
    }

    void OnClickBtn(long id, MineFriendItem.MineFriendType type)
    {
        // The mine panel and this dialog are destroyed first; then the friend mine panel is
        // brought in and looked up by name, so SetMineInfo reaches the newly opened panel.
        PanelManagerCtrl.DestroyPanel("Mine_Panel");
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        PanelManagerCtrl.BringIn("FriendMine_Panel", SwitchType.None);
        Panel_FriendMine tPanel = PanelManagerCtrl.GetPanelComponent<Panel_FriendMine>("FriendMine_Panel");
        if (type == MineFriendItem.MineFriendType.Invite)
        {
            MineHoleInviteInfo tData = GetInviteInfo(id);
            tPanel.SetMineInfo(tData);
        }
        else
        {
            MineHoleSimpleInfo tData = GetOccupyInfo(id);
            tPanel.SetMineInfo(tData);
        }
    }

    /// <summary>
    /// Searches the list in order and returns null when the invite is no longer in the player's
    /// list.
    /// </summary>
    MineHoleInviteInfo GetInviteInfo(long id)
    {
        for (int i = 0; i < PlayerInfomation.Instance.MineHoleInviteInfoList.Count; i++)
        {
            MineHoleInviteInfo tData = PlayerInfomation.Instance.MineHoleInviteInfoList[i];
            if (tData.ID == id)
            {
                return tData;
            }
        }
        return null;
    }

    /// <summary>
    /// Works like GetInviteInfo, but matches mineID in the assist list.
    /// </summary>
    MineHoleSimpleInfo GetOccupyInfo(long id)
    {
        for (int i = 0; i < PlayerInfomation.Instance.MyAssistantMineInfoList.Count; i++)
        {
            MineHoleSimpleInfo tData = (MineHoleSimpleInfo)PlayerInfomation.Instance.MyAssistantMineInfoList[i];
            if (tData.mineID == id)
            {
                return tData;
            }
        }
        return null;
    }

    void CloseBtnDelegate(GameObject tObj)
    {
        DestroyBackPanel();
    }
    /// <summary>
    /// Uses the same closing flow as the other mine popups: a 0.2 second reverse tween runs with
    /// the camera locked, then TweenClosePanel destroys the dialog.
    /// </summary>
    void DestroyBackPanel()
    {
        if (m_TweenPanel != null)
        {
            CameraTool.Lock(true);
            m_TweenPanel.duration = 0.2f;
            m_TweenPanel.Play(false);
            m_TweenPanel.onFinished += TweenClosePanel;
        }
        else
        {
            PanelManagerCtrl.DestroyDialog(gameObject.name);
        }
    }
    void TweenClosePanel(NGUITweener _Tween)
    {
        m_TweenPanel = null;
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        CameraTool.Lock(false);
    }
}
