/*
 * Draws one mail row from an SMailInfo given to Set: sender, time, title, content, an unread
 * marker and attached items. System mails (type 0) take their sender, title and content from
 * PlayerInfoDataTool, and their JSON content can carry a "type" field. Player mails (type 1) use
 * their own fields. Labels that are not assigned are skipped. The detail button sends a read
 * request, then opens the detail dialog if PlayerInfomation.Instance.Mails still has the mail, or
 * reports the mail as deleted through MenuObject if not.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class MailItem : MonoBehaviour {

    [SerializeField]
    GameObject m_NewObj;
    [SerializeField]
    NGUISprite m_ReadState;
    [SerializeField]
    NGUILabel m_Form;
    [SerializeField]
    NGUILabel m_Time;
    [SerializeField]
    NGUILabel m_Content;
    [SerializeField]
    NGUILabel m_Title;
    [SerializeField]
    XUIButton m_DeltailBtn;

    [SerializeField]
    List<BaseBagHolder> m_ItemList;
    [SerializeField]
    NGUIGrid m_Grid;

    long MialID = 0;
    public SMailInfo m_MailInfo; 
	// Use this for initialization
	void Start () {
        Init();
	}
    
    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        if (m_DeltailBtn != null)
        {
            m_DeltailBtn.AddClickDelegate(DeltailDelegate);
        }
    }
    /// <summary>
    /// 信息
    /// </summary>
    void InitInfo()
    {
        SetFrom();
        setTime();
        SetTitle();
        SetContent();
        SetNew();
        SetReward();
    }

    /// <summary>
    /// 郵件詳細介面
    /// </summary>
    /// <param name="gObj"></param>
    void DeltailDelegate(GameObject gObj)
    {
        // The marker refresh uses whatever state m_MailInfo holds right after the request call.
        RequestTool.Request_ReadMail(m_MailInfo);
        SetNew();
        // A mail no longer in Mails is reported to MenuObject as deleted instead of being opened.
        if (PlayerInfomation.Instance.Mails.ContainsKey(m_MailInfo.id))
        {
            PanelManagerCtrl.ShowDialog("MailDetail_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_MailDetail>("MailDetail_Dlg").Set(m_MailInfo.id);
        }
        else
        {
            MenuObject.Instance.On_DeleteMailOK(m_MailInfo.id);
        }
    }


    public void Set(SMailInfo pSMailInfo)
    {
        m_MailInfo = pSMailInfo;
        MialID = m_MailInfo.id;
        InitInfo();
    }


    public void ClearRewardItem()
    {
        for (int i = 0; i < m_ItemList.Count; ++i)
        {            
            m_ItemList[i].MakeEmpty();
        }
    }


    public bool EquipID(long _ID)
    {
        return _ID == m_MailInfo.id;
    }

    void SetFrom()
    {
        if (m_Form == null)
            return;
        string from = string.Empty;
        // Mail types other than 0 and 1 leave the sender empty inside the tMailFrom text.
        if (m_MailInfo.type.Get() == 0)
        {
            from = PlayerInfoDataTool.GetSystemFrom(m_MailInfo);
        }
        else if (m_MailInfo.type.Get() == 1)
        {
            from = m_MailInfo.senderName;
        }

        m_Form.text = string.Format(StringLoc.Loc("tMailFrom"), from);
        m_Form.FitLabel();
    }

    void setTime()
    {
        if (m_Time == null)
            return;        
        long time = m_MailInfo.time;
        // time is seconds since 1970. The epoch is shifted to the local time zone, then the
        // seconds are added. The result is formatted as month/day/year hour:minute with two-digit
        // fields, such as "03/05/2021 09:07".
        DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(time);
        m_Time.text = string.Format("{0:00}/{1:00}/{2} {3:00}:{4:00}", dt.Month, dt.Day, dt.Year, dt.Hour, dt.Minute);
    }

    void SetContent()
    {
        if (m_Content == null)
            return;        
        string strContent = string.Empty;
        if (m_MailInfo.type.Get() == 0)
        {
            m_Content.text = PlayerInfoDataTool.GetSystemMailContent(m_MailInfo);
        }
        else if (m_MailInfo.type.Get() == 1)
        {
            m_Content.text = m_MailInfo.content;
        }
    }

    void SetNew()
    {
        // State 0 counts as unread; any other value counts as read.
        bool isNew = m_MailInfo.state.Get() == 0;
        if (m_NewObj != null)
        {
            NGUITools.SetActive(m_NewObj, isNew);
        }

        if (m_ReadState != null)
        {
            string strSpName = isNew ? "Mail_Unread" : "Mail_Read";
            m_ReadState.spriteName = strSpName;
            m_ReadState.MakePixelPerfect();
        }
    }

    void SetTitle()
    {
        if (m_Title == null)
            return;        
        string strTitle = string.Empty;
        // The title comes from the mail's own title if it has one, otherwise from the system title
        // for type 0, otherwise from the content for type 1.
        if (m_MailInfo.title.Length > 0)
        {
            strTitle = m_MailInfo.title;
        }
        else if (m_MailInfo.type.Get() == 0)
        {
            strTitle = PlayerInfoDataTool.GetMailTitle(m_MailInfo);
        }
        else if (m_MailInfo.type.Get() == 1)
        {
            strTitle = m_MailInfo.content;
        }
        m_Title.text = strTitle;
    }


    void SetReward()
    {
        if (m_Grid == null || m_ItemList.Count == 0)
            return;        
        int type = 0;
        if (m_MailInfo.type.Get() == 0)
        {
            // Only system mails parse their content as JSON; the "type" field's text is trimmed
            // and parsed as an int.
            JSONObject jo = JSONConvert.DeserializeObject(m_MailInfo.content);
            if (jo.ContainsKey("type"))
            {
                type = int.Parse(jo["type"].ToString().Trim());
            }
        }
        // With type 38, attachments whose ids are in the card table are not set into their slot.
        // Slots past the attachment count are emptied in both branches.
        if (type == 38)//過濾掉卡片
        {
            for (int i = 0; i < m_ItemList.Count; ++i)
            {
                if (i < m_MailInfo.itemVec.Count)
                {
                    SItemInfo pSItemInfo = (SItemInfo)m_MailInfo.itemVec[i];
                    if (!DataManager.Instance.CardData.ContainsKey(pSItemInfo.ID))
                        m_ItemList[i].Set(pSItemInfo.ID, pSItemInfo.count, pSItemInfo.level);
                }
                else
                {
                    m_ItemList[i].MakeEmpty();
                }
            }
        }
        else
        { 
                   for (int i = 0; i < m_ItemList.Count; ++i)
            {
                if (i < m_MailInfo.itemVec.Count)
                {
                    SItemInfo pSItemInfo = (SItemInfo)m_MailInfo.itemVec[i];
                    m_ItemList[i].Set(pSItemInfo.ID, pSItemInfo.count, pSItemInfo.level);
                }
                else
                {
                    m_ItemList[i].MakeEmpty();
                }
            }
        }
    }

}
