/*
 * Shows one player's details in a leaderboard popup and closes it, with or without a scale
 * animation. Set must be called by the owner to fill the labels, and its type argument picks one
 * of two layouts that differ in which labels show and in background height. The close button,
 * wired in Start, leads to DestroyBackPanel. That method either plays the scale tween backward
 * with camera input locked until TweenClosePanel destroys the dialog, or destroys it at once when
 * there is no tween.
 */
using UnityEngine;

public class Panel_LeaderboardBaseTips : MonoBehaviour 
{
	#region Member
	[SerializeField]
    private TweenScale m_TweenPanel;			//动画播放
	[SerializeField]
	private XUIButton m_CloseBtn;
    [SerializeField]
    private NGUISprite m_Bg1;
    [SerializeField]
    private NGUISprite m_Bg2;

    // Icon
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
    private NGUILabel m_TotalDedica;
    [SerializeField]
    private NGUILabel m_SameDayDedica;
        
	#endregion //Member

    #region unity function
	// Use this for initialization
    private void Start() {
		// The button is wired once here; after that, each click starts the close sequence through
		// DestroyBackPanel.
		m_CloseBtn.AddClickDelegate( new NGUIEventListener.VoidDelegate( CloseBtnDelegate ) );
    }
	
	// Update is called once per frame
	private void Update() 
	{
	}

    #endregion //unity function


	#region public functions

	/// <summary>
	/// Nothing is filled in Start, so every label stays as authored until this runs. A type of 5
	/// selects the guild-job layout with two extra labels; any other value selects the PVP rank
	/// layout.
	/// </summary>
	public void Set( int type,Panel_LeaderBoard.LeaderboardPlayerInfo info) 
	{
        m_PlayerIcon.Set(info.face);
        m_PlayerLv.text = info.lv.ToString();
        m_PlayerName.text = info.name;
        m_GuildName.text = StringLoc.Loc("UI_Clan_Create_ClanName") + info.GuildName;
        // Only the y scale changes in either branch. The current x scales are read first so each
        // background keeps its width, and z is set to 0.
        float resizeX = this.m_Bg1.transform.localScale.x;
        float resizeX1 = this.m_Bg2.transform.localScale.x;
        if (type == 5)
        {
            m_Rank.text = StringLoc.Loc(info.GuildJob.GetString());
            m_TotalDedica.text = string.Format(StringLoc.Loc("tTotalDedica"), 1000);
            m_SameDayDedica.text = string.Format(StringLoc.Loc("tSameDayDedica"), 1000);
            NGUITools.SetActive(m_TotalDedica.gameObject,true);
            NGUITools.SetActive(m_SameDayDedica.gameObject, true);
            // This layout makes both backgrounds 25 units taller than the other one (400 and 370
            // against 375 and 345), leaving room for the two labels shown above.
            m_Bg1.transform.localScale = new Vector3(resizeX, 400f, 0f);
            m_Bg2.transform.localScale = new Vector3(resizeX1, 370f, 0f);
        }
        else
        {
            // The rank number is converted to a string and inserted into the localized rank
            // format.
            m_Rank.text = string.Format(StringLoc.Loc("tPVPRank"), info.pvpRank.ToString());
            NGUITools.SetActive(m_TotalDedica.gameObject, false);
            NGUITools.SetActive(m_SameDayDedica.gameObject, false);
            m_Bg1.transform.localScale = new Vector3(resizeX, 375f, 0f);
            m_Bg2.transform.localScale = new Vector3(resizeX1, 345f, 0f);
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
            // Camera input stays locked while the 0.2 s reverse tween runs; TweenClosePanel
            // unlocks it once the dialog is gone.
            CameraTool.Lock(true);
            m_TweenPanel.duration = 0.2f;
            m_TweenPanel.Play(false);
            // The handler fires when the backward play ends, so the dialog is destroyed only after
            // it has shrunk.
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
        // With the reference cleared, any later close request takes the immediate-destroy branch
        // instead of replaying the tween.
        m_TweenPanel = null;
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
        CameraTool.Lock(false);
    }
	#endregion //private functions
}
