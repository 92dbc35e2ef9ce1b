/*
 * Drives one row of the PvP opponent list. Set binds a PlayerInfo and fills the icon, name, rank,
 * level and team power. Start registers both button handlers. Details opens a dialog with the
 * bound info. Challenge shows a wait indicator, sends a create-PvP-game request and records the
 * opponent's account on PlayerInfomation. Set must run before a click, because both handlers read
 * m_PvPOpponentInfo.
 */
using UnityEngine;
using System.Collections.Generic;


//对手列表每一项
public class OpponentItem : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_DetailsBtn;

    [SerializeField]
    private XUIButton m_ChallengeBtn;

    [SerializeField]
    private NGUILabel m_RankLabel;

    [SerializeField]
    private NGUILabel m_TeamePower;

    [SerializeField]
    private NGUILabel m_TeamName;

    [SerializeField]
    private PlayerIconItem m_IconItem;


    [SerializeField]
    private NGUILabel m_Level;
    private PlayerInfo m_PvPOpponentInfo;

    /// <summary>
    /// Public, and refreshed by every Set through InitInfo.
    /// </summary>
    public int TeamPower = 0;

    void Start()
    {
        Init();
    }
    void Init()
    {
        m_DetailsBtn.AddClickDelegate(DetailsBtnDelegate);
        m_ChallengeBtn.AddClickDelegate(ChallengeBtnDelegate);
    }


    /// <summary>
    /// 设置与本项绑定的数据
    /// </summary>
    /// <param name="OpponentInfo"></param>
    public void Set(PlayerInfo OpponentInfo)
    {
        m_PvPOpponentInfo = OpponentInfo;
        InitInfo();
    }

    void InitInfo()
    {
        m_IconItem.Set(m_PvPOpponentInfo.PortraitId);
        m_TeamName.text = m_PvPOpponentInfo.Nickname;
        m_RankLabel.text = string.Format(StringLoc.Loc("UI_PVPRank"), m_PvPOpponentInfo.PVPRank);
        TeamPower = InitTeamInfo();
        m_TeamePower.text = string.Format(StringLoc.Loc("UI_PVPTeamPower"), TeamPower);
        m_Level.text = m_PvPOpponentInfo.Level.ToString();
    }


    /// <summary>
    /// 计算对手队伍战力
    /// </summary>
    int InitTeamInfo()
    {
        // Sums Power over every card in the opponent's Deck. Cards of 100 and 250 give 350, and an
        // empty deck gives 0.
        int tTPower = 0;
        int tCount = 0;
        foreach (KeyValuePair<int, CardInfo> item in m_PvPOpponentInfo.Deck)
        {
            CardInfo _info = item.Value;
            tTPower += _info.Power;
            tCount += 1;

        }
        return tTPower;


    }
    void DetailsBtnDelegate(GameObject tObj)
    {
        // 显示查看面板
        PanelManagerCtrl.ShowDialog("PVPOpponentDetails_Dlg");
        // The dialog is shown first and then its component is fetched and given the opponent.
        PanelManagerCtrl.GetDialogComponent<Panel_PVPOpponentDetails>("PVPOpponentDetails_Dlg").Set(m_PvPOpponentInfo);

    }
    void ChallengeBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CreatePvPGame());
        // The account is recorded after the request is sent, so it is in place for the later game
        // setup.
        PlayerInfomation.Instance.SelectOpponentName = m_PvPOpponentInfo.Account;

    }
}
