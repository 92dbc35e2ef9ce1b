/*
 * Runs the end-of-match screen. Set hides every group, shows the experience from before the match
 * and branches on WinTeamID: 0 starts winCoroutine, and any other value shows the lose group at
 * once. winCoroutine plays the win effect, deck cards, experience bar and rewards one after
 * another, pausing while a new-card dialog is open, and sets IsOverAnimation when done. Until then
 * the OK button and the registered input only set m_Skip to shorten the animation; afterwards they
 * call IOnOk, which picks the next dialog or scene from the player's state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Panel_MatchEnd : MonoBehaviour
{
	#region Resource

	[SerializeField]
	private List<MatchEndStar> m_Stars;
    [SerializeField]
    private XUIButton m_Ok01;
    [SerializeField]
    private XUIButton m_Ok02;
    [SerializeField]
    private XUIButton m_Ok03;
	[SerializeField]
	private GameObject m_WinGroup;
	[SerializeField]
	private GameObject m_LoseGroup;
	[SerializeField]
	private GameObject m_WinEffect;
    [SerializeField]
    private GameObject m_PanelObject;
	[SerializeField]
	private NGUITweener[] m_WinObjectTween;
	[SerializeField]
	private Transform m_WinVFX;
	[SerializeField]
	private NGUISlider m_ExpBar;
	[SerializeField]
	private NGUILabel m_ExpText;
	[SerializeField]
	private NGUILabel m_LvText;
	[SerializeField]
	private NGUILabel m_GainExpText;
	[SerializeField]
	private List<MatchEndCard> m_Cards;
	[SerializeField]
	private NGUILabel m_Reward;
	[SerializeField]
	private Transform m_RewardGroupHolder;
	[SerializeField]
	private Transform m_RewardPrefab;
	[SerializeField]
	private Transform m_RewardVFX;
	[SerializeField]
	private Transform m_SettlementVFX;
	[SerializeField]
	private XUIButton m_OkButton;
	[SerializeField]
	private XUIButton m_AgainButton;
    [SerializeField]
    private XUIButton m_HomeButton;
	#endregion

	/// <summary>
	/// Kept from Set; IOnOk uses a nonzero value to send a lost local match to HomePve_Panel.
	/// </summary>
	private int m_WinTeamID;
	
	private int m_Exp;
	private int m_StarNum;

	/// <summary>
	/// Animated experience within the level shown and the amount needed for that level;
	/// winCoroutine resets both on each level-up.
	/// </summary>
	private int m_CurrentExp;
	private int m_NeedExp;

    /// <summary>
    /// Decides in IOnOk whether LevelUp_Dlg opens instead of leaving the scene.
    /// </summary>
    private bool m_LevelUp = false;

    /// <summary>
    /// False while the win animation runs; until it turns true, okDelegate and RegisterOkDelegate
    /// skip instead of leaving.
    /// </summary>
    bool IsOverAnimation = false;
    /// <summary>
    /// While true the reward loop waits; ClosePanelDelegate clears it when the new-card dialog
    /// closes.
    /// </summary>
    public bool flagPause = false;

	#region init
	void Start()
	{
        m_OkButton.AddClickDelegate(okDelegate);
		m_AgainButton.AddClickDelegate(againDelegate);
        m_Ok01.AddClickDelegate(ok1Delegate);
        m_Ok02.AddClickDelegate(ok1Delegate);
        m_Ok03.AddClickDelegate(ok1Delegate);
        m_HomeButton.AddClickDelegate(homeDelegate);
        
        // Cards are hidden here and filled one per deck entry by winCoroutine.
        for (int i = 0; i < m_Cards.Count; ++i)
        {
            m_Cards[i].gameObject.SetActive(false);
        }

        // The same callback is registered for normal and tutorial input, and both registrations
        // are removed in OnDestroy.
        InputManager.Instance.Register(RegisterOkDelegate);
        InputManager.Instance.RegisterForTutorial(RegisterOkDelegate);
	}
	void OnDestroy()
	{
        InputManager.Instance.UnRegister(RegisterOkDelegate);
        InputManager.Instance.UnRegisterForTutorial(RegisterOkDelegate);
	}

	#endregion

	public void Set(byte WinTeamID, 
		int star, 
		int exp,
		vectorRewardItems RewardItemIDList)
	{
		// Every group starts hidden so that only the branch below shows one.
		m_WinGroup.SetActive(false);
		m_LoseGroup.SetActive(false);
		m_WinEffect.SetActive(false);
        m_PanelObject.SetActive(false);

		m_Exp = exp;
		m_StarNum = star;
		
		m_CurrentExp = PlayerInfomation.Instance.PrevExp;
		m_NeedExp = PlayerInfomation.Instance.PrevNeedExp;

		m_GainExpText.text = string.Format("+{0} XP", exp);

		m_LvText.text = string.Format("LV.{0}", PlayerInfomation.Instance.PrevLevel);
		// Starts from the pre-match values so the win animation can count up from them; for
		// example, PrevExp 40 with PrevNeedExp 100 shows 0.4 and 40/100.
		m_ExpBar.sliderValue = (float)m_CurrentExp / (float)m_NeedExp;
		m_ExpText.text = string.Format("{0}/{1}", m_CurrentExp, m_NeedExp);
		
		m_WinTeamID = WinTeamID;

		if (WinTeamID == 0)
		{
			setWin(RewardItemIDList);
		}
		else
		{
			setLose();
            UISoundManager.instance.Play("Lose");
		}
        
	}

	private void setWin(vectorRewardItems RewardItemIDList)
	{
        IsOverAnimation = false;
        m_AgainButton.gameObject.SetActive(false);
		StartCoroutine(winCoroutine(RewardItemIDList));
        
	}

	/// <summary>
	/// Set by a press before the animation ends. It cuts the realtime waits short and ends the
	/// experience loop, but the WaitForSeconds delays and the new-card pause still run.
	/// </summary>
	private bool m_Skip = false;

	private IEnumerator winCoroutine(vectorRewardItems RewardItemIDList)
	{
        m_WinEffect.SetActive(true);
        yield return new WaitForSeconds(1.5f);

        Instantiate(m_WinVFX, Vector3.zero, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);

        // Negative map ids and 10000 get an extra half second before the tween.
        if (PlayerInfomation.Instance.MapID < 0 || PlayerInfomation.Instance.MapID == 10000)
        {
            yield return new WaitForSeconds(0.5f);
        }
     
        yield return null;
		// Requires at least one entry in m_WinObjectTween.
		m_WinObjectTween[0].Play(true);
        
        yield return new WaitForSeconds(0.5f);
		m_WinEffect.SetActive(false);
        m_PanelObject.SetActive(true);
		m_WinGroup.SetActive(true);
		yield return null;

        // Realtime waits ignore Time.timeScale and can be ended early by m_Skip, unlike
        // WaitForSeconds.
        float waitTime = Time.realtimeSinceStartup + 0.5f;
        while (Time.realtimeSinceStartup < waitTime && !m_Skip)
        {
            yield return null;
        }


        waitTime = Time.realtimeSinceStartup + 0.5f;
        while (Time.realtimeSinceStartup < waitTime && !m_Skip)
        {
            yield return null;
        }

		m_SettlementVFX.gameObject.SetActive(true);

        // m_Cards needs at least as many entries as PreBattleDeck. The deck is cleared right
        // after, and setWin has already hidden the again button that reads it.
        for(int i=0; i<PlayerInfomation.Instance.PreBattleDeck.Count; i++) {
            m_Cards[i].Set(PlayerInfomation.Instance.PreBattleDeck[i]);
        }
        PlayerInfomation.Instance.PreBattleDeck.Clear();

		float time = 0;

		int prevLevelExp = 0;
		int lv = PlayerInfomation.Instance.PrevLevel;

		AudioSource tAudioSource = UISoundManager.instance.Play("ScorePoints",true);
		while(!m_Skip)
		{
			// Experience counts up linearly over two seconds of game time, less what earlier
			// levels used. With m_Exp 100, gainExp is 50 at time 1.0; after a level-up that used
			// 20, it is 30.
			int gainExp = Mathf.FloorToInt(m_Exp * time / (0.5f * 4) - prevLevelExp);

			bool finish = false;

			// The last step is clamped to what remains, and the loop ends after drawing it.
			if(gainExp + prevLevelExp >= m_Exp)
			{
				gainExp = (m_Exp - prevLevelExp);
				finish = true;
			}

			// Filling the bar works like this: with m_CurrentExp 80, m_NeedExp 100 and gainExp 30,
			// the 20 used is added to prevLevelExp, the bar shows 100/100 for 0.3 seconds, then
			// restarts at 0 against the player's current NeedExp.
			if(gainExp + m_CurrentExp >= m_NeedExp)
			{
				m_LevelUp = true;
				prevLevelExp += m_NeedExp - m_CurrentExp;
				m_ExpBar.sliderValue = 1;
				m_ExpText.text = string.Format("{0}/{1}", m_NeedExp, m_NeedExp);
				yield return new WaitForSeconds(0.3f);
                
				lv++;
				// Every level reached in the animation uses the player's current NeedExp, not a
				// value for that level.
				m_NeedExp = PlayerInfomation.Instance.NeedExp;
				m_CurrentExp = 0;
				gainExp = 0;
			}

			time += Time.deltaTime;

			m_ExpBar.sliderValue = (float)(gainExp + m_CurrentExp) / (float)m_NeedExp;
			m_ExpText.text = string.Format("{0}/{1}", (gainExp + m_CurrentExp), m_NeedExp);

			m_LvText.text =string.Format("LV.{0}", lv);

			yield return null;

			if(finish)
				break;
		}
		
		if(tAudioSource != null) {
			Destroy(tAudioSource.gameObject);
		}
		
		// The final display comes from the player's actual level and experience, so it is right
		// even when the animation was skipped or its count differs.
		m_LvText.text =string.Format("LV.{0}", PlayerInfomation.Instance.Level);
		m_ExpBar.sliderValue = (float)PlayerInfomation.Instance.EXP / (float)PlayerInfomation.Instance.NeedExp;
		m_ExpText.text = string.Format("{0}/{1}", PlayerInfomation.Instance.EXP, PlayerInfomation.Instance.NeedExp);

		// Also catches level-ups that the skipped loop never drew.
		if(PlayerInfomation.Instance.Level > PlayerInfomation.Instance.PrevLevel)
		{
            m_LevelUp = true;
		}


        waitTime = Time.realtimeSinceStartup + 0.5f;
        while (Time.realtimeSinceStartup < waitTime && !m_Skip)
        {
            yield return null;
        }


        waitTime = Time.realtimeSinceStartup + 0.5f;
        while (Time.realtimeSinceStartup < waitTime && !m_Skip)
        {
            yield return null;
        }
		var sb = new System.Text.StringBuilder();
		int idx = 0;


		foreach(SRewardItem item in RewardItemIDList)
		{
            // A new shard opens its own dialog. A card in CardData that is not a fragment closes
            // that dialog and opens the new-card dialog, whose close callback clears flagPause.
            if (CardTool.IsNewShard(item.itemID))
            {
                PanelManagerCtrl.ShowDialog("NewShard_Dlg");
                Panel_NewShard panel = PanelManagerCtrl.GetDialogComponent<Panel_NewShard>("NewShard_Dlg");
                panel.Set(item.itemID);
            }
            if (DataManager.Instance.CardData.ContainsKey(item.itemID))         // 如果有这个卡牌
            {
                MenuObject.Instance.On_CloseNewShardDlg();
                CardInfo tInfo = new CardInfo(item.itemID);                     // 初始化卡牌信息
                if (!tInfo.IsFragment)                                          // 如果不是碎片，则播放新卡牌界面
                {
                    PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                    Panel_NewCard panel = PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg");
                    panel.Set(item.itemID);
                    panel.onClickClose = ClosePanelDelegate;
                    flagPause = true;
                }
            }

            // m_Skip does not end this pause; only closing the new-card dialog does.
            while (flagPause)
            {
                yield return null;
            }

			sb.AppendFormat("{0} x {1}\n", item.itemID, item.count);

			Transform t = (Instantiate(m_RewardPrefab) as Transform);
			t.parent = m_RewardGroupHolder;
			t.localScale = Vector3.one;
			t.localPosition = Vector3.zero;
			// Children are named by a running index, 0, 1, 2 and so on, in reward order.
			t.name = (idx++).ToString();

            // One frame passes before the holder is filled, so the new instance has already run
            // its Start.
            yield return null;

			t.GetComponent<BaseBagHolder>().Set(item.itemID, item.count);

            // The grid is repositioned after each reward, so rewards appear one at a time.
            m_RewardGroupHolder.GetComponent<NGUIGrid>().Reposition();

            waitTime = Time.realtimeSinceStartup + 0.5f;
            while (Time.realtimeSinceStartup < waitTime && !m_Skip)
            {
                yield return null;
            }
            UISoundManager.instance.Play("Rewardfeedback");

            Instantiate(m_RewardVFX,t.position,Quaternion.identity);
		}
        m_Reward.text = sb.ToString();


		yield return new WaitForSeconds(0.5f);

        // From here on, okDelegate leaves through IOnOk instead of skipping.
        IsOverAnimation = true;
        m_OkButton.gameObject.SetActive(true);
	}
    private void ClosePanelDelegate()
    {
        flagPause = false;
    }
	private void setLose()
	{
        // A loss has no animation, so OK leaves at once.
        m_PanelObject.SetActive(true);
		m_LoseGroup.SetActive(true);
        IsOverAnimation = true;
	}

    /// <summary>
    /// m_Ok01, m_Ok02 and m_Ok03 all share this handler, which loads Menu_Main with
    /// HomeRoleLobby_Panel and does not check IsOverAnimation.
    /// </summary>
    private void ok1Delegate(GameObject obj)
    {
        Scene_Main.StartPanelName = "HomeRoleLobby_Panel";
        UIManager.LoadScene("Menu_Main");
    }

    private void homeDelegate(GameObject obj)
    {
        Scene_Main.StartPanelName = "Home_Panel";
        UIManager.LoadScene("Menu_Main");
    }

	private void okDelegate(GameObject obj)
	{
        // A first press during the win animation only skips; a press after the animation ends
        // leaves.
        if (IsOverAnimation)
		{
            IOnOk();
		}
		else
		{
			m_Skip = true;
		}
	}
    /// <summary>
    /// Input callback with the same two-step behaviour as okDelegate.
    /// </summary>
    private void RegisterOkDelegate()
    {
        if (IsOverAnimation)
        {
            IOnOk();
        }
        else
        {
            m_Skip = true;
        }
    }

    void IOnOk()
    {
        // LevelUp_Dlg takes priority, and this dialog is destroyed without loading a scene. Next
        // come new unlocks, which are cleared before the player is sent to Menu_Main.
        MenuObject.Instance.On_CloseNewShardDlg();
        if (m_LevelUp)
        {
            PanelManagerCtrl.ShowDialog("LevelUp_Dlg");
            PanelManagerCtrl.DestroyDialog("MatchEnd_Dlg");
            return;
        }
        if (PlayerInfomation.Instance.UnlockInfo.Count > 0)//新解锁
        {
            PlayerInfomation.Instance.UnlockInfo.Clear();
            PanelManagerCtrl.DestroyDialog("MatchEnd_Dlg");
            UIManager.LoadScene("Menu_Main");
            return;
        }
        // Without MainGameUnity.instance no branch runs, and the dialog stays open.
        if (MainGameUnity.instance != null)
        {
            if (PlayerInfomation.Instance.MapID == 10000)
            {
                UIManager.LoadScene("Menu_Main");
                return;
            }

            // Local games route by map type; with TutorialState 10 or less and a win,
            // StartPanelName keeps its current value.
            if (MainGameUnity.instance.game.gameType == ValtabexGame.GameType.LOCAL)
            {
                if(MapTool.IsEventMap(PlayerInfomation.Instance.MapID)){
                    Scene_Main.StartPanelName = "HomeDungeon_Panel";
                    UIManager.LoadScene("Menu_Main");
                }
                else if(MapTool.IsLostIsland(PlayerInfomation.Instance.MapID)){
                    UIManager.LoadScene("Menu_LostIsland");
                }
                else
                {
                    if (PlayerInfomation.Instance.TutorialState > 10 || m_WinTeamID != 0)
                    {
                        Scene_Main.StartPanelName = "HomePve_Panel";
                    }
                    UIManager.LoadScene("Menu_Main");
                    
                }
                
                // Sent after whichever local scene load was chosen, and only for three stars.
                if (m_StarNum == 3)
                {
                    ChargeManager.Instance.PostMessage("passlevel", PlayerInfomation.Instance.MapID);
                }

            }
            else
            {
                // Other game types route by MapID. The values -1, -2 and -3 each pick their own
                // scene or panel, 0 opens PVEHome_Panel, and any other id loads Menu_Main with the
                // current StartPanelName.
                if (PlayerInfomation.Instance.MapID == -1)
                {
                    Scene_Main.StartPanelName = "PVPHome_Panel";
                    UIManager.LoadScene("Menu_Main");
                }
                else if (PlayerInfomation.Instance.MapID == -2)
                {
                    TempData.GlobalDatas.AddData("PveBigArena", GameEnum.LostIsLandMapID);
                    UIManager.LoadScene("Menu_LostIsland");
                }
                else if (PlayerInfomation.Instance.MapID == -3)
                {
                    UIManager.LoadScene("Menu_Main");
                    Scene_Main.StartPanelName = "Mine_Panel";
                }
                else
                {
                    UIManager.LoadScene("Menu_Main");
                    if (PlayerInfomation.Instance.MapID == 0)
                    {
                        Scene_Main.StartPanelName = "PVEHome_Panel";
                    }
                }
            }
        }
        
    }

	private void againDelegate(GameObject obj)
	{
        // the stage asked for again with the deck of the battle lost: On_CreateMissionGameOK loads the battle scene
        DeckInfo deck = new DeckInfo();
        for (int i = 0; i < PlayerInfomation.Instance.PreBattleDeck.Count; i++)
        {
            // Deck slots are keyed by position, 0, 1, 2 and so on, in PreBattleDeck order.
            deck.CardSlot.Add(i, PlayerInfomation.Instance.PreBattleDeck[i]);
        }
        CardTool.RequestPVEBattle(PlayerInfomation.Instance.MapID, deck);
	}

    private void OnEndNewCard()
    {
        flagPause = false;
    }

	public void ShowPanel(bool IsShow)
	{
		if(!IsShow)
		{
			// Moves the panel off-screen instead of deactivating it, so a running coroutine keeps
			// going.
			transform.localPosition = new Vector3(6000, 0, 0);		
		}
		else
		{
			transform.localPosition = new Vector3(0, 0, 0);	
		}
	}
}
