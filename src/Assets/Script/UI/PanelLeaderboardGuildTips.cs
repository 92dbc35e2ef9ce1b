/*
 * Shows a guild's details in a leaderboard popup. Set loads a badge texture by number and fills
 * the level, name, rank and up to three extra lines. Closing runs through a backward scale tween
 * that keeps camera input locked until the dialog is destroyed, or destroys the dialog at once
 * when no tween is set.
 */
using UnityEngine;

public class Panel_LeaderboardGuildTips : MonoBehaviour 
{
	#region Member
	[SerializeField]
    private TweenScale m_TweenPanel;			//动画播放
	[SerializeField]
	private XUIButton m_CloseBtn;
	
    [SerializeField]
    private NGUITexture m_GuildIcon;
    [SerializeField]
    private NGUILabel m_GuildLv;

    [SerializeField]
    private NGUILabel m_GuildName;
    [SerializeField]
    private NGUILabel m_Rank;
    [SerializeField]
    private NGUILabel m_Label1;
    [SerializeField]
    private NGUILabel m_Label2;
    [SerializeField]
    private NGUILabel m_Label3;
        
	#endregion //Member

    #region unity function
	// Use this for initialization
    private void Start() {

		m_CloseBtn.AddClickDelegate( new NGUIEventListener.VoidDelegate( CloseBtnDelegate ) );
    }
	
	// Update is called once per frame
	private void Update() 
	{
	
	}

    #endregion //unity function


	#region public functions
	public void Set( int type,Panel_LeaderBoard.LeaderboardPlayerInfo info) 
	{
        // The badge texture is chosen by name from the face number; for example, face 3 loads
        // "GuildBadge_3".
        ResourceManager.LoadTexture(m_GuildIcon, "GuildBadge_" + info.face.ToString());
        m_GuildLv.text = info.lv.ToString();
        m_GuildName.text = info.GuildName;
        // The rank is appended directly after the localized prefix.
        m_Rank.text = StringLoc.Loc("tFiveBattleRankTxt") + info.Rank;
        // Each line is written only when its entry is not null, so a null entry leaves that
        // label's earlier text in place. General must hold at least three entries for these reads.
        if (info.General[0] != null)
        {
            m_Label1.text = string.Format(StringLoc.Loc("tPresident"), info.General[0]);
        }
        if (info.General[1] != null)
        {
            m_Label2.text = string.Format(StringLoc.Loc("tGuildNum"), info.General[1]);
        }
        if (info.General[2] != null)
        {
            // The third line is shown as given, with no localized format around it.
            m_Label3.text = info.General[2];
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
            // The lock is released in TweenClosePanel once the reverse tween ends.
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
        m_TweenPanel = null;
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
        CameraTool.Lock(false);
    }
	#endregion //private functions
}
