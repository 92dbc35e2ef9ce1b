/*
 * Shows a level-up popup that compares the previous and new level and energy values. When closed,
 * it starts any tutorial tied to newly unlocked content and routes the player onward. Start wires
 * both the OK button and an InputManager callback to the same close path, and OnDestroy removes
 * the callback. The unlock list in PlayerInfomation is shared state: it is read and then cleared
 * on close, and closing always destroys this popup by its object name.
 */
using UnityEngine;

public class Panel_LevelUp : MonoBehaviour 
{
	#region Member
	
	[SerializeField]
	private NGUILabel[] m_PrevText;
	[SerializeField]
	private NGUILabel[] m_NewText;

	[SerializeField]
	private XUIButton m_OKButton;
	
	#endregion //Member

	#region unity function
	// Use this for initialization
	void Start () 
	{
		m_OKButton.AddClickDelegate( new NGUIEventListener.VoidDelegate( closeDelegate ) );
		InputManager.Instance.Register(IcloseDelegate);
		init();
	}
	void OnDestroy()
	{
		InputManager.Instance.UnRegister(IcloseDelegate);
	}
	void init()
	{
		int level = PlayerInfomation.Instance.Level;
		int prevlevel = PlayerInfomation.Instance.PrevLevel;
		// The previous level is forced below the current one; a level of 7 with a stored previous
		// level of 7 shows 6 to 7.
		if (prevlevel >= level)
			prevlevel = level - 1;

		// Every pair first gets the plain level numbers, then entries 0–2 are overwritten below.
		// Both arrays need at least three entries, and m_NewText must be at least as long as
		// m_PrevText.
		for (int i = 0; i < m_PrevText.Length; i++ )
		{
            m_PrevText[i].text = prevlevel.ToString();
            m_NewText[i].text = level.ToString();
		}
		//美术：改成界面可以显示两位数
		m_PrevText[0].text = string.Format(StringLoc.Loc("UI_Level"), prevlevel);
		m_NewText[0].text = string.Format(StringLoc.Loc("UI_Level"), level);
		m_PrevText[1].text = PlayerInfomation.Instance.PreEnergy.ToString();
		m_NewText[1].text = PlayerInfomation.Instance.Energy.ToString();
		// This row reads Energy from the level table, indexed by each level number.
		m_PrevText[2].text = DataManager.Instance.PlayerLevelData[prevlevel].Energy.ToString();
		m_NewText[2].text = DataManager.Instance.PlayerLevelData[level].Energy.ToString();
	}

	void closeDelegate(GameObject obj)
	{
		IcloseDelegate();
	}

	void IcloseDelegate()
	{
		if( PlayerInfomation.Instance.UnlockInfo.Count > 0 )
		{
			int TutorialId = 0;
			
			// Only the first unlock with a positive TutorialId is used; a later match starts no
			// tutorial.
			foreach( int iID in PlayerInfomation.Instance.UnlockInfo )
			{
				if( DataManager.Instance.UnlockData[iID].TutorialId > 0 )
				{
					TutorialId = DataManager.Instance.UnlockData[iID].TutorialId;
					break;
				}
			}
			
			if( TutorialId > 0 )
			{
				PlayerInfomation.Instance.SetTutorialState(TutorialId);
				TutorialManager.Instance.StartTutorial(TutorialId);
			}
			
			// Clearing the list means these unlocks are not handled again on the next level-up
			// close.
			PlayerInfomation.Instance.UnlockInfo.Clear();

            if (UIManager.currentScene == "Menu_Battle")
            {
				UIManager.LoadScene("Menu_Main");
			}
			else
			{
                PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
			}
		}
		else if (UIManager.currentScene == "Menu_Battle")
		{
			UIManager.LoadScene("Menu_Main");
            // The start panel is set only when the tutorial state is above 10.
            if (PlayerInfomation.Instance.TutorialState > 10)
            {
                Scene_Main.StartPanelName = "HomePve_Panel";
            }
		}
		// Every branch ends here, so the popup is always removed.
		PanelManagerCtrl.DestroyDialog(this.gameObject.name);
	}
	
	#endregion //unity function
}
