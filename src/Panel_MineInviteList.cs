/*
 * Lets the player pick guild members to invite to share the mine in m_MineInfo, which the opener
 * must set before an invite is sent. Start builds one row per guild member other than the player.
 * Sending takes two steps: the invite button asks the server for the mine's status, and when the
 * status result event arrives, the selected names go out in a sharing invite and the dialog
 * closes. Row clicks keep the select-all checkbox in step with the rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_MineInviteList : MonoBehaviour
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
    XUIButton m_SelectAllBtn;
    [SerializeField]
    NGUICheckbox m_SelectCheckbox;
    [SerializeField]
    NGUIGrid m_Grid;
    [SerializeField]
    MineInviteItem m_MineInviteItem;

    List<MineInviteItem> m_MineInviteList = new List<MineInviteItem>();

    public MineHoleSimpleInfo m_MineInfo { get; set; }

    void Start()
    {
        InputManager.Instance.Register(DestroyBackPanel);

        MenuObject.Instance.onRequestMineHoleStatusResult += requestMineHoleStatusResult;

        m_BgCloseBtn.AddClickDelegate(CloseBtnDelegate);
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
        m_InviteBtn.AddClickDelegate(InviteBtnDelegate);
        m_SelectAllBtn.AddClickDelegate(SelectAllBtnDelegate);

        InitInviteList();
    }
    void Update()
    {
    }

    void OnDestroy()
    { 
        MenuObject.Instance.onRequestMineHoleStatusResult -= requestMineHoleStatusResult;
        InputManager.Instance.UnRegister(DestroyBackPanel);
    }

    void InitInviteList()
    {
        // Without a guild the list stays empty, so selecting and inviting have no rows to act on.
        if (PlayerInfomation.Instance.Clan == null)
        {
            return;
        }
        int count = 0;
        foreach (GuildMemberInfo item in PlayerInfomation.Instance.Clan.MemberList.Values)
        {
            // The player is skipped by comparing nicknames. The count, not the loop position,
            // drives the alternating flag, so rows still alternate after the skip.
            if (item.MemberName != PlayerInfomation.Instance.NickName)
            {
                GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_MineInviteItem.gameObject);
                MineInviteItem tItem = tObj.GetComponent<MineInviteItem>();
                tItem.Set(item.MemberFace, item.MemberLevel, item.MemberName, count % 2 == 0);
                tItem.onClickSelectBtn = OnClickSelect;
                m_MineInviteList.Add(tItem);
                count++;
            }
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// The box is checked only when every row is selected, and one unselected row unchecks it. With
    /// no rows the box ends up checked.
    /// </summary>
    void OnClickSelect()
    {
        for (int i = 0; i < m_MineInviteList.Count; i++)
        {
            if (!m_MineInviteList[i].isSelect)
            {
                m_SelectCheckbox.isChecked = false;
                return;
            }
        }
        m_SelectCheckbox.isChecked = true;
    }

    void InviteBtnDelegate(GameObject tObj)
    {
        bool isSelect = false;
        for (int i = 0; i < m_MineInviteList.Count; i++)
        {
            if (m_MineInviteList[i].isSelect)
            {
                isSelect = true;
                break;
            }
        }
        if (isSelect)
        {
            // No invite is sent here; requestMineHoleStatusResult sends it once the status reply
            // comes back.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMineHoleStatus(m_MineInfo.mineID));
        }
        else
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tSelectPlayer"), null);
        }
    }

    void SelectAllBtnDelegate(GameObject tObj)
    {
        for (int i = 0; i < m_MineInviteList.Count; i++)
        {
            // Every row takes the opposite of the checkbox's current value, so all rows are
            // selected when it reads unchecked and all are cleared when it reads checked.
            m_MineInviteList[i].isSelect = !m_SelectCheckbox.isChecked;

        }
    }

    void requestMineHoleStatusResult(long mineID)
    {
        // Names are gathered when the reply arrives, so selection changes made while waiting are
        // included.
        vectorString tPlayerList = new vectorString();
        for (int i = 0; i < m_MineInviteList.Count; i++)
        {
            if (m_MineInviteList[i].isSelect)
            {
                tPlayerList.Add(m_MineInviteList[i].PlayerName);
            }
        }

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.inviteSharingMineHole(m_MineInfo.mineID, tPlayerList));
        // After sending, the dialog is destroyed at once without the closing tween.
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void CloseBtnDelegate(GameObject tObj)
    {
        DestroyBackPanel();
    }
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
