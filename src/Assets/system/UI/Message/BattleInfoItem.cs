/*
 * Shows one row of a battle report. Set stores the report, works out from the nickname whether the
 * local player attacked, and then fills the time, result, opponent name, portrait and rank change.
 * The replay button sends a replay request with the report id and shows a wait indicator.
 */
using UnityEngine;
using System;

public class BattleInfoItem : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_Replay;
    [SerializeField]
    private NGUILabel m_Vs;
    [SerializeField]
    private NGUILabel m_Time;
    [SerializeField]
    private GameObject m_WinObj;
    [SerializeField]
    private GameObject m_LoseObj;
    
    [SerializeField]
    private GameObject m_ResultObj;
    
    [SerializeField]
    private GameObject UpArrow;
    [SerializeField]
    private GameObject DownArrow;
    [SerializeField]
    private NGUILabel m_NumItem;
    
    [SerializeField]
    private PlayerIconItem m_PlayerIcon;
    [SerializeField]
    private NGUILabel m_PlayerLevel;
    
    /// <summary>
    /// True when the local player was the attacker. Set only ever assigns true here, when the
    /// attacker nickname matches.
    /// </summary>
    private bool m_Attack;
    
    public SBattlefieldReport m_SBattlefieldReport;
    private char[] m_CharList;


    private void Start()
    {
        m_Replay.AddClickDelegate(OnReplayClick);
    }

    private void OnReplayClick(GameObject tObject)
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestBattlefieldReplyInfo(m_SBattlefieldReport.id));
        PanelManagerCtrl.ShowWait();
    }

    // UpdateData
    public void Set(SBattlefieldReport sBattlefieldReport)
    {
        this.m_SBattlefieldReport = sBattlefieldReport;
        
        // Side is decided by comparing nicknames, so every later step shows the other player as
        // the opponent.
        if(m_SBattlefieldReport.attackNickname.Equals(PlayerInfomation.Instance.NickName))
        {
            m_Attack = true;
        }
        InitTime();
        InitResult();
        InitDuishou();
        InitRank();
    }

    void InitRank()
    {
        NGUITools.SetActive(UpArrow.gameObject, false);
        NGUITools.SetActive(DownArrow.gameObject, false);
        NGUITools.SetActive(m_NumItem.gameObject, false);
        // Shows the opponent's portrait and the local side's rank change. A positive value shows
        // the up arrow, a negative one the down arrow with its absolute value (-3 shows "3"), and
        // zero leaves both arrows and the number hidden.
        if (m_Attack)
        {
            m_PlayerIcon.Set(m_SBattlefieldReport.defPortrait);
            if (m_SBattlefieldReport.attackrank > 0)
            {
                NGUITools.SetActive(m_NumItem.gameObject, true);
                NGUITools.SetActive(UpArrow.gameObject, true);
                m_NumItem.text = m_SBattlefieldReport.attackrank.ToString();
            }
            else if (m_SBattlefieldReport.attackrank < 0)
            {
                NGUITools.SetActive(m_NumItem.gameObject, true);
                NGUITools.SetActive(DownArrow.gameObject, true);
                m_NumItem.text = ((-1) * m_SBattlefieldReport.attackrank).ToString();
            }
        }
        else
        {
            m_PlayerIcon.Set(m_SBattlefieldReport.attackPortrait);
            if (m_SBattlefieldReport.defrank > 0)
            {
                NGUITools.SetActive(m_NumItem.gameObject, true);
                NGUITools.SetActive(UpArrow.gameObject, true);
                m_NumItem.text = m_SBattlefieldReport.defrank.ToString();
            }
            else if (m_SBattlefieldReport.defrank < 0)
            {
                NGUITools.SetActive(m_NumItem.gameObject, true);
                NGUITools.SetActive(DownArrow.gameObject, true);
                m_NumItem.text = ((-1) * m_SBattlefieldReport.defrank).ToString();
            }
        }
    }

    void InitTime()
    {
        // Treats fighttime as seconds since the Unix epoch with no time-zone conversion; 86400
        // gives exactly one day after the epoch at midnight.
        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified).AddSeconds(m_SBattlefieldReport.fighttime);
        // The localized format receives month, day, year, hour, minute and second as arguments 0
        // to 5.
        m_Time.text = string.Format(StringLoc.Loc("fDetailLastLoginTime"), dt.Month, dt.Day, dt.Year, dt.Hour, dt.Minute, dt.Second);
    }

    void InitResult()
    {
        // The win flag is read from the attacker's point of view, so a defender's result is its
        // inverse.
        bool result = false;
        if (m_Attack)
        {
            result = m_SBattlefieldReport.win;
        }
        else
        {
            result = !m_SBattlefieldReport.win;
        }
        if (result)
        {
            m_WinObj.SetActive(true);
            m_LoseObj.SetActive(false);
        }
        else
        {
            m_WinObj.SetActive(false);
            m_LoseObj.SetActive(true);
        }
        
    }
    void InitDuishou()
    {
        DeckInfo _Info = new DeckInfo();
        if (m_Attack)
        {
            m_Vs.text = m_SBattlefieldReport.defNickname;
        }
        else
        {
            m_Vs.text = m_SBattlefieldReport.attackNickname;
        }
    }
}
