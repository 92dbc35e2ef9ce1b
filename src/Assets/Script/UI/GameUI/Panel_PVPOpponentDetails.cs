/*
 * Start only hooks up the close button; Set fills the panel from a PlayerInfo. Set adds one
 * Cardholder under the grid for each deck card and totals their Power for the team power label,
 * then lays the grid out.
 */
using UnityEngine;

/// <summary>
/// PVPOpponentDetails_Dlg: an arena opponent in full: portrait, name, level, rank, guild, team power and the cards of his deck.
/// </summary>
public class Panel_PVPOpponentDetails : MonoBehaviour
{
    [SerializeField]
    private PlayerIconItem m_IconItem;
    [SerializeField]
    private NGUILabel m_Name;
    [SerializeField]
    private NGUILabel m_Level;
    [SerializeField]
    private NGUILabel m_Rank;
    [SerializeField]
    private NGUILabel m_Guild;
    [SerializeField]
    private NGUILabel m_TeamPower;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private Cardholder m_CardPrefab;
    [SerializeField]
    private XUIButton m_CloseBtn;

    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    public void Set(PlayerInfo info)
    {
        m_IconItem.Set(info.PortraitId);
        m_Name.text = info.Nickname;
        m_Level.text = info.Level.ToString();
        m_Rank.text = string.Format(StringLoc.Loc("UI_PVPRank"), info.PVPRank);
        m_Guild.text = info.Clan;

        // Sum of every deck card's Power: cards of 1200 and 800 show 2000.
        int power = 0;
        foreach (CardInfo card in info.Deck.Values)
        {
            power += card.Power;
            GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_CardPrefab.gameObject);
            // Named after the child count after adding, in two digits, so on an empty grid the
            // cards become "01", "02" and so on.
            tObj.name = string.Format("{0:00}", m_Grid.transform.childCount);
            tObj.GetComponent<Cardholder>().Set(card);
        }
        m_TeamPower.text = string.Format(StringLoc.Loc("UI_PVPTeamPower"), power);
        // Runs once, after every card is added, to lay them out.
        m_Grid.Reposition();
    }

    void CloseDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
