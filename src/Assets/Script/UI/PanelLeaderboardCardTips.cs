/*
 * Shows a player's details and card lineup in a leaderboard popup. Set fills the shared header,
 * then a switch on the leaderboard type decides what the general and power labels show. It
 * finishes by handing the lineup to SetCard, which maps items onto a fixed list of card holders.
 * Closing works through a backward scale tween that locks camera input until the dialog is
 * destroyed, or through immediate destruction when no tween is assigned.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_LeaderboardCardTips : MonoBehaviour 
{
	#region Member
	[SerializeField]
    private TweenScale m_TweenPanel;			//动画播放
	[SerializeField]
	private XUIButton m_CloseBtn;
	
    [SerializeField]
    private PlayerIconItem m_PlayerIcon;
    [SerializeField]
    private NGUILabel m_PlayerLv;

    [SerializeField]
    private NGUILabel m_PlayerName;
    [SerializeField]
    private NGUILabel m_GuildName;
    [SerializeField]
    private NGUILabel m_Rank;
    [SerializeField]
    private NGUILabel m_GeneralLabel;
    [SerializeField]
    private NGUILabel m_Power;

    [SerializeField]
    private NGUILabel m_NotFuseCard;

    [SerializeField]
    private List<Cardholder> m_CardList = new List<Cardholder>();
    [SerializeField]
    private List<Cardholder> m_FuseCardList = new List<Cardholder>();
        
	#endregion //Member

    #region unity function
	// Use this for initialization
    private void Start() {

        // The not-fused notice starts hidden, and no code in this class turns it back on.
        NGUITools.SetActive(m_NotFuseCard.gameObject,false);
		m_CloseBtn.AddClickDelegate( new NGUIEventListener.VoidDelegate( CloseBtnDelegate ) );
    }
	
	// Update is called once per frame
	private void Update() 
	{
	
	}

    #endregion //unity function


	#region public functions

	public void Set(int type, Panel_LeaderBoard.LeaderboardPlayerInfo info) 
	{
        m_PlayerIcon.Set(info.face);
        m_PlayerLv.text = info.lv.ToString();
        m_PlayerName.text = info.name;
        m_GuildName.text = StringLoc.Loc("UI_Clan_Create_ClanName") + info.GuildName;
        // Both labels are switched on first, so each case only hides what it does not use. A type
        // missing from the switch leaves both labels visible with whatever text they already hold.
        NGUITools.SetActive(m_GeneralLabel.gameObject, true);NGUITools.SetActive(m_Power.gameObject, true);
        switch (type)
        {
            case 0://竞技场
                // Arena: only the PVP rank is shown, and the power label is hidden.
                m_GeneralLabel.text = string.Format(StringLoc.Loc("tPVPRank"), info.pvpRank);
                NGUITools.SetActive(m_Power.gameObject, false);
                break;
            case 1://悬赏
                // Bounty: General[0] is formatted as wins and General[1] as power, so this case
                // needs at least two entries in General.
                m_GeneralLabel.text = string.Format(StringLoc.Loc("tWins"), info.General[0]);
                m_Power.text = string.Format(StringLoc.Loc("tPower"), info.General[1]);
                break;
            case 3://小岛
                // Island: neither label is shown, leaving only the header and cards.
                NGUITools.SetActive(m_GeneralLabel.gameObject, false);
                NGUITools.SetActive(m_Power.gameObject, false);
                break;
            case 6://世界对抗赛
                m_GeneralLabel.text = string.Format(StringLoc.Loc("tHurts"), 1);
                NGUITools.SetActive(m_Power.gameObject, false);
                break;
        }
        // The lineup is always refreshed last, whatever the type.
        SetCard(info.CardArray);
	}

    /// <summary>
    /// Walks the fixed holder list, not the data. Holder i shows item i, and holders past the end
    /// of iteminfos are hidden. For example, 5 holders and 3 items fill holders 0–2 and hide 3–4,
    /// while any items beyond the holder count are never shown.
    /// </summary>
    private void SetCard(SDefCardArrayInfo CardArray)
    {
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (i < CardArray.iteminfos.Count)
            {
                SItemInfo iteminfo = (SItemInfo)CardArray.iteminfos[i];
                // The card is built from the item ID alone; the rest of the SItemInfo is not
                // passed on.
                CardInfo info = new CardInfo(iteminfo.ID);
                m_CardList[i].Set(info);
                NGUITools.SetActive(m_CardList[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(m_CardList[i].gameObject,false);
            }
        }
    }

    /// <summary>
    /// Shows the first count fuse holders and hides the rest. A count of 0 or less hides all of
    /// them, and a count above the list size shows all of them.
    /// </summary>
    private void SetFuseCard(int count)
    {
        for (int i = 0; i < m_FuseCardList.Count; i++)
        {
            if (i < count)
            {
                NGUITools.SetActive(m_FuseCardList[i].gameObject,true);
            }
            else
            {
                NGUITools.SetActive(m_FuseCardList[i].gameObject,false);
            }
        }
    }

#endregion //public functions


	#region private functions
    private void CloseBtnDelegate(GameObject tObj)
    {
        DestroyBackPanel();
    }
  
    //退出动画面板
    private void DestroyBackPanel()
    {
        if (m_TweenPanel != null)
        {
            // Camera input is locked until TweenClosePanel runs after the 0.2 s backward tween.
            CameraTool.Lock(true);
            m_TweenPanel.duration = 0.2f;
            m_TweenPanel.Play(false);
            m_TweenPanel.onFinished += new NGUITweener.OnFinished(TweenClosePanel);
        }
        else
        {
            PanelManagerCtrl.DestroyDialog(this.gameObject.name);
        }
    }

    //响应退出动画播放完后回调 
    private void TweenClosePanel(NGUITweener _Tween)
    {
        // Clearing the tween makes any later close destroy the dialog directly.
        m_TweenPanel = null;
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
        CameraTool.Lock(false);
    }
	#endregion //private functions
}
