/*
 * Shows a lost-island map's name and enemy cards, then lets the player either leave or start a
 * battle. Closing, by button or through the InputManager callback, sends a quit request and
 * destroys the panel with its tween. Attacking moves this panel off to one side rather than
 * destroying it, then opens the team-setup dialog. That dialog's callbacks either bring this panel
 * back or check the chosen deck and send the battle request. Set must run first, because it stores
 * the map ID the battle request later uses.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_LostIslandDetailInfo : MonoBehaviour 
{
	#region Member
	[SerializeField]
    private TweenScale m_TweenPanel;			//动画播放
    [SerializeField]
    private List<Cardholder> m_EnemyList;
    [SerializeField]
    private List<GameObject> m_DeadList;
    [SerializeField]
    private NGUILabel m_MapName;

	[SerializeField]
	private XUIButton m_CloseBtn;
	[SerializeField]
	private XUIButton m_AttackBtn;

    private int m_MapID;
    [SerializeField]
    private DeckItem_LostIsland m_PrefabLost;
    private DeckInfo m_TmpDeckInfo;
	#endregion //Member

	#region unity function
	private void Awake(){
	
		// The open tween starts in Awake, before Start, and its finish handler snaps the scale to
		// exactly 1.
		OpenScalePanel();
	}
	
	private void Start() 
	{
		// Registered in Start and removed in OnDestroy, so the InputManager callback lasts exactly
		// as long as this panel does.
		AddMenuObject();
		Init();
	}

	private void OnDestroy()
	{
		RemoveMenuObject();
	}

	#endregion //unity function

	#region private functions

	private void AddMenuObject()
	{
		InputManager.Instance.Register(PopCloseDelegate);
	}

	private void RemoveMenuObject()
	{
		InputManager.Instance.UnRegister(PopCloseDelegate);
	}

	private void Init()
	{
		//监购按键
		InitDelegate();
	}

	private void InitDelegate()
	{
		m_CloseBtn.AddClickDelegate( new NGUIEventListener.VoidDelegate( CloseDelegate ) );
		m_AttackBtn.AddClickDelegate( new NGUIEventListener.VoidDelegate( AttackDelegate ) );
	}

	private void OpenScalePanel()
	{
		m_TweenPanel.enabled = true;
		m_TweenPanel.onFinished += onFinished;
	}	

	private void onFinished( NGUITweener _Tween )
	{
		_Tween.gameObject.transform.localScale = new Vector3(1f,1f,1f);
	}

	private void InitInfo( int _MapID,vectorItemInfos _cardVec )
	{
		InitInfoMapName( _MapID );
		InitInfoCardInfo( _cardVec );
	}
	
	//地图名
	private void InitInfoMapName( int _MapID )
	{
		m_MapName.text = MapTool.MapName( _MapID );
	}
	
	//卡牌
	private void InitInfoCardInfo( vectorItemInfos _cardVec )
	{
        // Walks the fixed enemy slots: slot i gets card i, and slots past the card count are
        // emptied rather than hidden. With 4 slots and 2 cards, slots 0–1 are filled and slots 2–3
        // are made empty.
        for (int i = 0, max = m_EnemyList.Count; i < max; i++)
		{
			if( i < _cardVec.Count )
			{
				CardInfo _info = new CardInfo((SItemInfo)_cardVec[i],GameEnum.BAG_Other);
               
                m_EnemyList[i].Set(_info);
			}
			else
			{
                m_EnemyList[i].MakeEmpty();
			}
		}
	}
	
	private void CloseDelegate( GameObject _Obj )
	{
		PopCloseDelegate();
	}

	/// <summary>
	/// Shared by the close button and the InputManager callback. The quit request is sent before
	/// the panel is destroyed.
	/// </summary>
	private void PopCloseDelegate()
	{
		//send msg to gamesvr
		RequestTool.Request_QuitIslandGame();
		OnPopCloseDelegate();
	}

	private void AttackDelegate( GameObject _Obj )
	{
		// The panel is only moved, not destroyed, so the map ID and enemy slots survive while team
		// setup is open.
		Hide(false);
		
		PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
		Panel_TeamCardSet _Panel = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
		_Panel.SetPrefab(m_PrefabLost.gameObject,315f);
		_Panel.Set(LocalSaveInfoTool.GetTeamBattle(new CBattleTeam(2)));
		// Confirming a deck leads to CloseTeamCardSet, while closing the dialog leads to
		// onButtonClosedelegate, which moves this panel back.
		_Panel.onButtondelegate += CloseTeamCardSet;
		_Panel.onButtonClosedelegate += onButtonClosedelegate;
	}

	private void OnPopCloseDelegate()
	{
		PanelManagerCtrl.DestroyTweenDialog( this.gameObject.name,m_TweenPanel );
	}

	private void onButtonClosedelegate()
	{
		Hide(true);
	}

	private void CloseTeamCardSet( DeckInfo _Info )
	{
		// An empty deck shows a tip and returns, leaving the team-setup dialog and this moved
		// panel as they are.
		if( CardTool.IsDeckEmpty(_Info))
		{
			PanelManagerCtrl.ShowPopup(StringLoc.Loc("tTips_DeckEmpty"),null);
			return;
		}

		int iPower = 0;

		// The deck is stored in a field because PopRequestGame can run later as a confirm callback
		// and reads it from there.
		m_TmpDeckInfo = _Info;
		if( iPower > 0 )
		{
			PanelManagerCtrl.ShowConfirm( string.Format( StringLoc.Loc("UI_UseEmployCardNeedCostMoney"),iPower ),PopRequestGame );
        }
        else
        {
			PopRequestGame(PopupEndResult.OK);
		}
	}

	private void PopRequestGame(PopupEndResult _Result)
	{
		// Only an OK result sends the battle request, using the map ID stored by Set.
		if( _Result == PopupEndResult.OK)
		{
			CardTool.Request_LostIslandBattle(m_MapID,m_TmpDeckInfo);
		}
	}
	#endregion //private functions

	#region public function
	public void Set( int _MapID,vectorItemInfos _cardVec )
	{
		m_MapID = _MapID;
		InitInfo(m_MapID,_cardVec);
	}

	public void Hide( bool _Flag )
	{
		// true puts the panel at x and y 0; false moves it to -6000 on both. In both cases z is
		// kept.
		float fX = _Flag == true ? 0 : -6000;
		gameObject.transform.localPosition = new Vector3( fX,fX,gameObject.transform.localPosition.z );
	}
	#endregion //public functions
}
