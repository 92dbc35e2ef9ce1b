/*
 * Builds the lobby card collection view as two grids inside one table: captured cards the player
 * can battle with, and fragment items for cards not yet captured. Start wires the four filter
 * buttons, then creates captured items at once and removes their real IDs from a dictionary of all
 * normal cards. A coroutine then fills the second grid from what remains in that same dictionary,
 * one item per frame: first cards with owned fragments, then the rest. Each frame, every fragment
 * item refreshes its effect against the m_Up and m_Down bounds, and outside callers push slot
 * changes and split-compose results.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Desc：大厅展示卡牌
/// </summary>
public class LobbyCardShow : MonoBehaviour {

	/// <summary>
	/// GridDemons	恶魔格子
	/// </summary>
	[SerializeField]
	private NGUITable m_Table;
	/// <summary>
	/// Parent for captured-card items, each instantiated from m_PbDemos.
	/// </summary>
	[SerializeField]
	private NGUIGrid m_GridDemons;
	[SerializeField]
	private GameObject m_PbDemos;

	/// <summary>
	/// GridNotDemons	未拥有恶魔格子
	/// </summary>
	[SerializeField]
	private NGUIGrid m_GridNotYetDemons;
	/// <summary>
	/// Prefab for each not-yet-captured item; CreateSingle parents copies under m_GridNotYetDemons.
	/// </summary>
	[SerializeField]
	private GameObject m_NYDemos;

	/// <summary>
	/// AllBtn	按鈕：全部
	/// </summary>
	[SerializeField]
	private XUIButton m_AllBtn;
	/// <summary>
	/// The front, middle and back buttons filter by orientation 0, 1 and 2; m_AllBtn passes -1,
	/// which shows everything.
	/// </summary>
	[SerializeField]
	private XUIButton m_FrontBtn;
	[SerializeField]
	private XUIButton m_MiddleBtn;
	[SerializeField]
	private XUIButton m_BackBtn;

	/// <summary>
	/// DemonsTitle	恶魔标题 
	/// </summary>
	[SerializeField]
	private GameObject m_DemonsTitle;

	/// <summary>
	/// NotDemonsTitle	未被捕获的恶魔标题
	/// </summary>
	[SerializeField]
	private GameObject m_NotDemosTitle;

	/// <summary>
	/// DragPanel	拖动窗口, 用于拖出虚影范围
	/// </summary>
	[SerializeField]
	private NGUIDraggablePanel m_Panel;

	/// <summary>
	/// VFX_unlock_appear 隐藏范围：UP
	/// </summary>
	[SerializeField]
	private float m_Up;

	/// <summary>
	/// VFX_unlock_appear 隐藏范围：Down
	/// </summary>
	[SerializeField]
	private float m_Down;

	/// <summary>
	/// Passed with m_Up and m_Down to every fragment item's ResetVFXState on each Update.
	/// </summary>
	[SerializeField]
	private UnityEngine.Transform m_TransVFX;

	/// <summary>
	/// Demons	恶魔列表, 已经规集
	/// </summary>
	private List<CardItem_HomeItem> m_DemonsCapturedList = new List<CardItem_HomeItem>();

	/// <summary>
	/// NotYetDemons	未被捕获的恶魔
	/// </summary>
	private List<CardItem_Fragment> m_NotYetDemonsList = new List<CardItem_Fragment>();

	/// <summary>
	/// Unity function
	/// </summary>
	void Start() {
		Init();
	}
	/// <summary>
	/// Unity function
	/// </summary>
	void Update() {
		InitHideVFX();	// 这一步是为了确认是否隐藏特效
	}
	void OnDestroy() {
	}
	/// <summary>
	/// Init this instance.
	/// </summary>
	private void Init() {
		InitDeleaget();
		// 创建所有的卡牌
		InitCreateItem();
	}
	/// <summary>
	/// 初始化回调
	/// </summary>
	private void InitDeleaget() {
		m_AllBtn.AddClickDelegate(AllDelegate);
		m_FrontBtn.AddClickDelegate(FrontDelegate);
		m_MiddleBtn.AddClickDelegate(MiddleDelegate);
		m_BackBtn.AddClickDelegate(BackDelegate);
	}
	/// <summary>
	/// 创建所有的卡牌
	/// </summary>
	private void InitCreateItem() {
		// 获取所有的卡片
		Dictionary<int, List<int>> _CardDic = CardTool.GetAllNormalCard();
		// 创建现有的卡牌
		InitCreateItemDemonsCaptured(_CardDic);
		// 创建未被捕获的恶魔
		InitCreateItemDemonsNotYet(_CardDic);
	}
	/// <summary>
	/// 初始化隐藏的特效
	/// </summary>
	private void InitHideVFX() {
		// Runs every frame, so its cost grows with the number of fragment items already created by
		// the coroutine.
		for (int i=0, j=m_NotYetDemonsList.Count; i<j; ++i) {
			m_NotYetDemonsList[i].ResetVFXState(m_TransVFX, m_Up, m_Down);
		}
	}
	/// <summary>
	/// 初始化创建恶魔
	/// </summary>
	/// <param name="_CardDic">Card dic.</param>
	private void InitCreateItemDemonsCaptured(Dictionary<int, List<int>> _CardDic) {
		// Empties the list for this pass, so the title check and filters count only items created
		// from here on.
		m_DemonsCapturedList.Clear();
		List<CardInfo> _PlayerHaveCardList = CardTool.CanBattleCards();
		// Items are added in this sorted order; their names also encode power for any name-based
		// ordering.
		_PlayerHaveCardList.Sort(CardTool.CardSortPowerStartLevel);
		for (int i=0, j=_PlayerHaveCardList.Count; i<j; ++i) {
			CardInfo _Info = _PlayerHaveCardList[i];
			int _RealID = InitCreateItemDemonsCapturedSingle(_Info);
			// This mutates the dictionary the coroutine reads next, so a captured card never gets
			// a second, not-yet item; the ContainsKey guard makes a -1 result a no-op.
			if (_CardDic.ContainsKey(_RealID)) {
				_CardDic.Remove(_RealID);
			}
		}
		m_DemonsTitle.SetActive(m_DemonsCapturedList.Count > 0);	// 设置拥有的标题显示
		RepositionGrid();
	}
	/// <summary>
	/// 创建未被捕获的恶魔
	/// </summary>
	/// <param name="allCard">_CardDic.</param>
	private void InitCreateItemDemonsNotYet(Dictionary<int, List<int>> allCard) {
		// The coroutine reads the dictionary only after the captured pass has finished removing
		// IDs from it.
		StartCoroutine(StartCoroutine_DemonsNotYet(allCard));
	}
	/// <summary>
	/// Starts the coroutine_ demons not yet.
	/// </summary>
	/// <returns>The coroutine_ demons not yet.</returns>
	/// <param name="allCard">All card.</param>
	private IEnumerator StartCoroutine_DemonsNotYet(Dictionary<int, List<int>> allCard) {
		// Defers all fragment creation by at least one frame, after the captured grid is shown.
		yield return null;
		// 创建拥有的碎片
		List<CardInfo> cardInfoList = CardTool.GetCardSplit();
		// Fragment infos are sorted by CardTool.SortNum before any item is created.
		cardInfoList.Sort(CardTool.SortNum); // 碎片按照已经拥有的数目排序
		for (int i=0; i<cardInfoList.Count; ++i) {
			int readlID = CardTool.CardRealID(cardInfoList[i]);
			// Skips fragments whose card was already captured or is not in the normal-card set.
			if (!allCard.ContainsKey(readlID)) {	// 未被捕获的恶魔中没有这么卡牌
				continue;
			}
			// Removing here keeps the second loop from creating the same card again.
			allCard.Remove(readlID);	// 移除已经拥有碎片的恶魔
			GameObject obj = CreateSingle(cardInfoList[i].Data.Id);
			// The "00" prefix makes these names sort before the "01_" names of the second loop;
			// for example the third fragment becomes "00_02".
			obj.name = string.Format("{0:00}_{1:00}"	// 碎片是否拥有为0，此为按照拥有的碎片数量从大到小排序
				, 0, i);
			RepositionGridDemonsNotYet();
			// Creates one item per frame to spread instantiation cost.
			yield return null;
		}
		List<CardData> DataIDList = new List<CardData>();
		foreach (KeyValuePair<int, List<int>> data in allCard) {
			List<int> cID = data.Value;
			// The first ID in each list stands for the card; an empty list or an ID missing from
			// CardData is logged and skipped.
			if (cID.Count > 0 && DataManager.Instance.CardData.ContainsKey(cID[0])) {
				DataIDList.Add(DataManager.Instance.CardData[cID[0]]);
			} else {
				Debug.LogError("Home Card Is Error，ID:" + data.Key);
			}
		}
		DataIDList.Sort(CardTool.SortDemonsNotYetCapturedData);
		for (int i=0, imax=DataIDList.Count; i<imax; ++i) {
			GameObject obj = CreateSingle(DataIDList[i].Id);
			obj.name = string.Format("{0:00}_{1:00}"	// 已规集的为1
				, 1, i);
			// The first plain not-yet item triggers a full reposition including the table; later
			// ones reposition only their own grid.
			if (i == 0) {
				RepositionGrid();
			} else {
				RepositionGridDemonsNotYet();
			}
			yield return null;
		}
		// Counts items from both loops, so the title shows whenever either loop created anything.
		m_NotDemosTitle.SetActive(m_NotYetDemonsList.Count > 0);	// 设置未获得的标题显示
		yield return null;
		// One more frame, then a final full layout once all items exist.
		RepositionGrid();
	}
	/// <summary>
	/// 创建单个
	/// </summary>
	/// <returns>The single.</returns>
	/// <param name="_ID">I.</param>
	private GameObject CreateSingle(int _ID) {
		// The added NGUIDragPanelContents lets dragging an item scroll the panel.
		GameObject _Obj = NGUITools.AddChild(m_GridNotYetDemons.gameObject, m_NYDemos);
		_Obj.AddComponent<NGUIDragPanelContents>();
		CardItem_Fragment _Item = _Obj.GetComponent<CardItem_Fragment>();
		_Item.Set(_ID);	// 设置卡牌信息
		XUIButton _XuiBtn = _Item.GetComponent<XUIButton>();
		_XuiBtn.AddClickDelegate(CardInBagDelegate);  // 设置回调
		// Registering here puts the item under the filter and the per-frame effect reset.
		m_NotYetDemonsList.Add(_Item);  // 添加到列表
		return _Obj;
	}
	/// <summary>
	/// Cards the in bag delegate.
	/// </summary>
	/// <param name="_Obj">Object.</param>
	private void CardInBagDelegate(GameObject _Obj) {
		CardItem_Fragment _Item = _Obj.GetComponent<CardItem_Fragment>();
		// Ignores clicks on items with no card info attached.
		if (_Item != null && _Item.m_CardItem != null && _Item.m_CardItem.Info != null) {
			// 手机碎片或是弹出提示信息：此为完整卡牌了
			if (_Item.IsFrame) {
				RequestTool.Request_SplitComposeCardReq(_Item.m_CardItem.Info);
			} else {
				PanelManagerCtrl.BringIn("HomeCardInfo_Panel", SwitchType.None);
				// The panel gets a new CardInfo built from the merged card ID, not the fragment's
				// own info.
				CardInfo _Info = new CardInfo(CardTool.GetCardMergeId(_Item.m_CardItem.Info.DataID));
				PanelManagerCtrl.GetPanelComponent<Panel_HomeCardInfo>("HomeCardInfo_Panel").Set(_Info);
			}
		}
	}
	/// <summary>
	/// 初始化创建恶魔的单个信息
	/// </summary>
	private void CardDelegateInCaptured(GameObject _Obj) {
		CardItem_HomeItem _Info = _Obj.GetComponent<CardItem_HomeItem>();
		if (_Info == null) {
			return;
		}
		// 将此卡牌放大
		PanelManagerCtrl.BringIn("HomeCardInfo_Panel", SwitchType.None);
		PanelManagerCtrl.GetPanelComponent<Panel_HomeCardInfo>("HomeCardInfo_Panel").Set(_Info.Info);
	}
	/// <summary>
	/// 初始化创建恶魔的单个信息
	/// </summary>
	/// <param name="_Info">Info.</param>
	private int InitCreateItemDemonsCapturedSingle(CardInfo _Info) {
		int _RealID = -1;
		// Only non-fragment cards that pass IsAppear create an item; otherwise -1 is returned and
		// nothing is added.
		if (!_Info.IsFragment && CardTool.IsAppear(_Info.ID)) {
			_RealID = CardTool.CardRealID(_Info);
			GameObject _Child = NGUITools.AddChild(m_GridDemons.gameObject, m_PbDemos);
			// Power is inverted and zero-padded to eight digits, so higher power sorts earlier by
			// name: Power 1200 gives "99998799_00_00".
			_Child.name = string.Format("{0:00000000}_{1:00}_{2:00}"
				, 99999999 - _Info.Power
				, 0, 0);
			CardItem_HomeItem _InfoItem = _Child.GetComponent<CardItem_HomeItem>();
			_InfoItem.GetComponent<XUIButton>().AddClickDelegate(CardDelegateInCaptured);
			_InfoItem.Set(_Info);
			m_DemonsCapturedList.Add(_InfoItem); 
		}
		return _RealID;
	}
	/// <summary>
	/// 初始化创建新卡牌的单个信息
	/// </summary>
	/// <param name="_Slot">Slot.</param>
	private int InitInfoCreateNewCard(int _Slot) {
		// A slot missing from player data creates nothing and returns -1.
		if (!PlayerInfomation.Instance.CardData.ContainsKey(_Slot)) {
			return -1;
		}
		CardInfo _CardInfo = PlayerInfomation.Instance.CardData[_Slot];
		int _RealID = InitCreateItemDemonsCapturedSingle(_CardInfo);
		RepositionGrid();
		return _RealID;
	}
	/// <summary>
	/// 初始化当新卡牌创建的时候显示弹框
	/// </summary>
	/// <param name="_Slot">Slot.</param>
	private void InitInfoShowNewCard(int _Slot) {
		if (!PlayerInfomation.Instance.CardData.ContainsKey(_Slot)) {
			return;
		}
		CardInfo _CardInfo = PlayerInfomation.Instance.CardData[_Slot];
		PanelManagerCtrl.ShowDialog("NewCard_Dlg");
		Panel_NewCard _Panel = PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg");
		_Panel.Set(_CardInfo.DataID);
	}
	/// <summary>
	/// reposition
	/// </summary>
	private void RepositionGrid() {
		// Both grids are laid out before the table, so the table arranges them by their updated
		// sizes.
		RepositionGridDemonsNotYet();
		RepositionGridDemons();
		m_Table.Reposition();
	}
	private void RepositionGridDemonsNotYet() {
		m_GridNotYetDemons.Reposition();
	}
	private void RepositionGridDemons() {
		m_GridDemons.Reposition();
	}
	/// <summary>
	/// 按鈕事件：All
	/// </summary>
	private void AllDelegate(GameObject _Obj) {
		OnRefreshData(-1);
	}
	/// <summary>
	/// 按鈕事件：前轮
	/// </summary>
	private void FrontDelegate(GameObject _Obj) {
		OnRefreshData(0);
	}
	/// <summary>
	/// 按鈕事件：中轮
	/// </summary>
	private void MiddleDelegate(GameObject _Obj) {
		OnRefreshData(1);
	}
	/// <summary>
	/// 按鈕事件：后轮
	/// </summary>
	/// <param name="_Obj">Object.</param>
	private void BackDelegate(GameObject _Obj) {
		OnRefreshData(2);
	}
	/// <summary>
	/// 创建显示的卡牌
	/// </summary>
	/// <param name="_Orientation">Orientatio.</param>
	private void OnRefreshData(int _Orientation) {
		// Records whether any item passed the filter, to decide each section title.
		bool _Show = false;
		//↓↓已经拥有的卡牌
		for (int i=0,j=m_DemonsCapturedList.Count; i<j; ++i) {
			CardItem_HomeItem _Item = m_DemonsCapturedList[i];
			if (_Item != null) {
				// -1 shows every item; any other value shows only items whose Info.Orientation
				// equals it.
				if (_Orientation == -1 || _Item.Info.Orientation == _Orientation) {
					_Item.gameObject.SetActive(true);
					_Show = true;
				} else {
					_Item.gameObject.SetActive(false);
				}
			}
		}
		m_DemonsTitle.SetActive(_Show);
		//↑↑已经拥有的卡牌
		// 未拥有的卡牌
		_Show = false;
		for (int i=0,j=m_NotYetDemonsList.Count; i<j; ++i) {
			CardItem_Fragment _Item = m_NotYetDemonsList[i];
			// Items without a card item keep their current visibility.
			if (_Item != null && _Item.m_CardItem != null) {
				if (_Orientation == -1 || _Item.m_CardItem.Info.Orientation == _Orientation) {
					_Show = true;
					_Item.gameObject.SetActive(true);
				} else {
					_Item.gameObject.SetActive(false);
				}
			}
		}
		m_NotDemosTitle.SetActive(_Show);
		RepositionGrid();
		// Resets the scroll position after filtering has changed the content size.
		m_Panel.ResetPosition();
	}
	/// <summary>
	/// Updates the card info.vv
	/// </summary>
	/// <param name="_Slot">Slot.</param>
	public void UpdateCardInfo(int _Slot) {
		for (int i=0; i<m_DemonsCapturedList.Count; ++i) {
			CardItem_HomeItem _Item = m_DemonsCapturedList[i];
			// A matching slot still present in player data is refreshed; otherwise its item is
			// removed and destroyed.
			if (_Item.Info.BagSlot == _Slot) {
				if (PlayerInfomation.Instance.CardData.ContainsKey(_Slot)) {
					_Item.Set(PlayerInfomation.Instance.CardData[_Slot]);
				} else {
					m_DemonsCapturedList.Remove(_Item);
					// Detaching first takes the item out of the grid's children at once, before
					// the frame-end Destroy completes.
					_Item.transform.parent = null;
					Destroy(_Item.gameObject);
				}
			}
		}
	}
	/// <summary>
	/// Ons the split compose card_ack.
	/// </summary>
	/// <param name="_OldSlot">Old slot.</param>
	/// <param name="NewSlot">New slot.</param>
	public void onsplitComposeCardAck(int _OldSlot, int NewSlot) {
		// Removes only the first fragment item whose slot matches the old slot, then updates the
		// title.
		for (int i=0; i<m_NotYetDemonsList.Count; ++i) {
			CardItem_Fragment _Item = m_NotYetDemonsList[i];
			if (_Item.m_CardItem.Info.BagSlot == _OldSlot) {
				m_NotYetDemonsList.Remove(_Item);
				_Item.transform.parent = null;
				Destroy(_Item.gameObject);
				m_NotDemosTitle.SetActive(m_NotYetDemonsList.Count > 0);
				break;
			}
		}
		// Shows the new-card dialog and then adds the captured item; each returns early if the new
		// slot is absent.
		InitInfoShowNewCard(NewSlot);
		InitInfoCreateNewCard(NewSlot);
	}
}
