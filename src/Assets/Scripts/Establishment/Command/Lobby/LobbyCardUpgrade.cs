using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Desc：大厅卡牌：Upgrade
/// </summary>
public class LobbyCardUpgrade : MonoBehaviour {
	/// <summary>
	/// ExpItem	本体经验条
	/// </summary>
	[SerializeField]
	private ExpItem m_ExpItem;
	/// <summary>
	/// ExpItemList	经验道具列表
	/// </summary>
	[SerializeField]
	private List<CardItem_ExpItem> m_ExpItemList;
	/// <summary>
	/// 显示升级后信息
	/// </summary>
	[SerializeField]
	private NGUILabel m_NextLevel;
	/// <summary>
	/// 显示升级所需经验
	/// </summary>
	[SerializeField]
	private NGUILabel m_NeedExpLab;

	// LocalData
	/// <summary>
	/// CopyCardInfo	由于升级后需要虚拟的数据，不能做真实数据修改，拷贝一份
	/// </summary>
	private CardInfo m_CopyCardInfo = null;
	/// <summary>
	/// CardInfo	卡牌信息
	/// </summary>
	private CardInfo m_CardInfo = null;
	/// <summary>
	/// MaxToLevel	能够升到的最大等级
	/// </summary>
	private int MaxToLevel = 0;
	/// <summary>
	/// MaxAddExp	能够增加的最大经验值
	/// </summary>
	private int MaxAddExp = 0;
	/// <summary>
	/// AddExpNum	当前累加的升级道具个数
	/// </summary>
	private int AddExpNum = 0;
	/// <summary>
	/// TmpAddExp	当前累加的TempExp
	/// </summary>
	private int tmpAddExp = 0;
	/// <summary>
	/// IsClick Flag, 如果OnClickFlag == false && OnClickIndex == 0 && LastIndex == 0均不处理
	/// 处理：等待是否还有点击，如果进入则重置时间
	/// 如果时间不再，执行点击协议
	/// 保存最后的index + method
	/// </summary>
	public bool OnClickFlag;
	/// <summary>
	/// Position of current; but local Data
	/// </summary>
	public int OnClickIndex;
	/// <summary>
	/// The on click last time.
	/// </summary>
	public float OnClickLastTime = -1;
	/// <summary>
	/// Clicks on the same item closer together than this are merged into one request.
	/// </summary>
	public float OnClickIntervalTime = 0.5f; // seconds
	/// <summary>
	/// The m_ base use item info.
	/// </summary>
	private BaseUseItemInfo m_BaseUseItemInfo;

	/// <summary>
	/// Unity function
	/// </summary>
	void Start() {
		AddMenuObject();
		Init();
	}
	/// <summary>
	/// Unity function
	/// </summary>
	void OnDestroy() {
		RemoveMenuObject();
		StopAllCoroutines();
	}

	void Update() {
		UpdateExpAdd();
	}

	/// <summary>
	/// Adds the menu object.
	/// </summary>
	private void AddMenuObject() {
		MenuObject.Instance.onBagNotifyItem += On_BagNotifyItem;
	}
	/// <summary>
	/// Removes the menu object.
	/// </summary>
	private void RemoveMenuObject() {
		MenuObject.Instance.onBagNotifyItem -= On_BagNotifyItem;
	}
	/// <summary>
	/// Init this instance.
	/// </summary>
	private void Init() {
		InitExpItem();
		InitDelegate();
	}
	/// <summary>
	/// 初始化代理事件
	/// </summary>
	private void InitDelegate() {
		for (int i=0; i<m_ExpItemList.Count; ++i) {
			m_ExpItemList[i].onClickExpItem += onClickExpItem;
		}
	}
	/// <summary>
	/// Inits the exp item.
	/// </summary>
	private void InitExpItem() {
		List<UseItemData> _ExpList = CardTool.GetAllExpData();
		// Sorted by Id so each slot gets the same item every time. Slots beyond the available exp
		// items get -1.
		_ExpList.Sort((UseItemData a, UseItemData b) => {
			return a.Id.CompareTo(b.Id);
		});
		for (int i=0; i<m_ExpItemList.Count; ++i) {
			if (i < _ExpList.Count) {
				m_ExpItemList[i].Set(_ExpList[i].Id);
			} else {
				m_ExpItemList[i].Set(-1);
			}
		}
	}

	/// <summary>
	/// Inits the info.
	/// </summary>
	private void InitInfo() {
		// 下一级
		InitInfoNextLevel();
		// 滑动条
		InitInfoSilderExpItem();
	}
	/// <summary>
	/// 初始化滑动条信息
	/// </summary>
	private void InitInfoSilderExpItem() {
		m_NeedExpLab.text = string.Format(StringLoc.Loc("UI_NextLevelNeedExp"), m_CopyCardInfo.CurNeedExp);
		m_ExpItem.Set(m_CopyCardInfo);
	}
	/// <summary>
	/// 初始化滑动条信息
	/// </summary>
	private void ResetSilderExpItem() {
		m_NeedExpLab.text = string.Format(StringLoc.Loc("UI_NextLevelNeedExp"), m_CopyCardInfo.CurNeedExp);
		m_ExpItem.ResetExp();
	}
	/// <summary>
	/// Inits the info next level.
	/// </summary>
	private void InitInfoNextLevel() {
		m_NextLevel.text = string.Format(StringLoc.Loc("UI_NextLevel"), m_CopyCardInfo.NextLevel);
	}
	/// <summary>
	///on Upgrade pop event
	/// </summary>
	private void UpgradePop(PopupEndResult _Result) {
	}
	/// <summary>
	/// 卡牌升级成功，重置参考满足信息
	/// </summary>
	/// <param name="totalExp"></param>
	public void On_LevelUpCardOK(int totalExp) {
		// The success dialog appears only if the new data shows a changed level. The anim-end
		// notice is sent either way.
		CardInfo TempLv = CardTool.GetNewCardInfo(m_CardInfo);
		if(TempLv.Level != m_CardInfo.Level)
		{
			PanelManagerCtrl.ShowDialog("CardLevelUpSuccess_Dlg");
			Panel_CardLevelUp script_ = PanelManagerCtrl.GetDialogComponent<Panel_CardLevelUp>("CardLevelUpSuccess_Dlg");
			script_.Set(m_CardInfo, TempLv);
		}
		MenuObject.Instance.On_LobbyCardLevelUpAnimEnd();
	}
	/// <summary>
	/// Ons the bag notify item.
	/// </summary>
	/// <param name="BagID">Bag I.</param>
	/// <param name="BagSlot">Bag slot.</param>
	public void On_BagNotifyItem(int BagID, int BagSlot) {
		// Only bank bag changes reach the exp items.
		if (BagID == GameEnum.BAG_BANK) {
			for (int i=0; i<m_ExpItemList.Count; ++i) {
				m_ExpItemList[i].On_BagNotifyItem(BagID, BagSlot);
			}
		}
	}
	/// <summary>
	/// 隐藏按钮
	/// </summary>
	private void On_HideAllBtn() {
		for (int i=0; i<m_ExpItemList.Count; ++i) {
			m_ExpItemList[i].HideBtn();
		}
	}
	/// <summary>
	/// 累加升级经验
	/// </summary>
	private void UpdateExpAdd() {
		if (OnClickLastTime <= -1) {
			return;
		}
		// Sends once OnClickIntervalTime has passed since the last click. With 0.5 s, clicks at
		// 0.0, 0.3 and 0.6 become one request for 3 items at 1.1 s or later. realtimeSinceStartup
		// is not affected by Time.timeScale.
		if (OnClickFlag &&
			OnClickIndex > 0 &&
			Time.realtimeSinceStartup - OnClickLastTime >= OnClickIntervalTime &&
			m_BaseUseItemInfo != null) {
			// 发送协议
			RequestTool.Request_CardUpgrade(m_BaseUseItemInfo, OnClickIndex, m_CardInfo);
			OnClearClick(); // reset info
		}
	}
	/// <summary>
	/// Ons the clear click.
	/// </summary>
	private void OnClearClick() {
		AddExpNum = 0;
		tmpAddExp = 0;
		OnClickLastTime = -1;
		OnClickFlag = false;
		OnClickIndex = 0;
		m_BaseUseItemInfo = null;
		On_HideAllBtn();
	}

	/// <summary>
	/// Ons the click exp item.
	/// </summary>
	/// <param name="_Item">Item.</param>
	private void onClickExpItem(CardItem_ExpItem _Item) {
		// Switching to another item first sends the count gathered for the previous one, so one
		// request never mixes items.
		if (m_BaseUseItemInfo != null && m_BaseUseItemInfo != _Item.Info && OnClickIndex > 0) {
			// 切换道具时先发送上一个道具的累加
			RequestTool.Request_CardUpgrade(m_BaseUseItemInfo, OnClickIndex, m_CardInfo);
			OnClearClick();
		}
		OnClickFlag = true;
		OnClickLastTime = Time.realtimeSinceStartup;
		OnClickIndex += 1;
		m_BaseUseItemInfo = _Item.Info;
		// 已经有增加过，判断是否能够升级
		if (_Item.BagNum() == 0 && OnClickIndex == 1) {
			OnClearClick();
			if (_Item.Info != null && DataManager.Instance.ItemData.ContainsKey(_Item.Info.ID)) {
				PanelManagerCtrl.ShowDialog("BuyItem_Dlg");
				PanelManagerCtrl.GetDialogComponent<Panel_BuyItem>("BuyItem_Dlg").Set(_Item.Info.ID);
			}
		} else {
			// 累加经验
			int _Exp = DataManager.Instance.ItemData[_Item.Info.ID].IntParam;	// 经验卡
			int _RestNum = _Item.Info.Count;	// 个数
			tmpAddExp += _Exp;
			AddExpNum += 1;

			// Once every owned copy is used, the count is capped at what is held and sent at once.
			if (AddExpNum >= _RestNum) {
				AddExpNum = _RestNum;
				_Item.ResetCardExpNum(_RestNum-AddExpNum);
				RequestTool.Request_CardUpgrade(m_BaseUseItemInfo, OnClickIndex, m_CardInfo);
				OnClearClick();
			} else {
				_Item.ResetCardExpNum(_RestNum-AddExpNum);
				// Sent at once when the gathered exp reaches MaxAddExp, since more could not raise
				// the card further.
				if (tmpAddExp >= MaxAddExp) {
					RequestTool.Request_CardUpgrade(_Item.Info, AddExpNum, m_CardInfo);
					OnClearClick();
				} else {
					ResetCardExpInfo(_Exp);
				}
			}
		}
	}
	/// <summary>
	/// 重置卡牌的经验信息
	/// </summary>
	/// <param name="_AddExp">Add ex.</param>
	private void ResetCardExpInfo(int _AddExp) {
		// 重置滑动条
		int _CurLevel = m_CopyCardInfo.Level;
		// Each pass spends exp up to the next level: EXP 80 of 100 plus 50 levels up and leaves
		// 30, and the next pass sets EXP to 30. The loop runs at least 31 passes; once _AddExp is
		// 0, the extra passes rewrite the same EXP and slider.
		for (int i=0; _AddExp > 0 || i<=30; ++i) {
			int _CurMaxExp = m_CopyCardInfo.CurMaxExp;
			int _CurExp = m_CopyCardInfo.EXP;

			// 能够等级升级
			if (_CurExp + _AddExp >= _CurMaxExp) {
				// At MaxToLevel the bar stops one short of full, matching the -1 in MaxAddExp.
				if (m_CopyCardInfo.NextLevel <= MaxToLevel) {
					m_CopyCardInfo.Level = m_CopyCardInfo.NextLevel;
					m_CopyCardInfo.EXP = 0;
					InitInfoNextLevel();		// 显示升级信息
					_AddExp -= _CurMaxExp-_CurExp;
				} else {
					m_CopyCardInfo.EXP = _CurMaxExp - 1;
					_AddExp = 0;
				}
			} else {
				m_CopyCardInfo.EXP = _CurExp + _AddExp;
				_AddExp = 0;
			}
			// 重置滑动信息
			ResetSilderExpItem();
		}
		// The level-up effect plays only when the preview level rose.
		if (_CurLevel < m_CopyCardInfo.Level) {
			MenuObject.Instance.VFX_CardLevelUp();
		}
	}
	/// <summary>
	/// Set the specified _Info.
	/// </summary>
	/// <param name="_Info">Info.</param>
	public void Set(CardInfo _Info) {
		// Fragments are ignored, and the previous card stays shown.
		if (_Info.IsFragment) {
			return;
		}
		m_CardInfo = _Info;
		CopyInfo();
		CheckBaseInfo();
		InitInfo();
	}
	/// <summary>
	/// Copies the info.
	/// </summary>
	private void CopyInfo() {
		// Only these fields are copied. The preview changes only the copy, never m_CardInfo.
		m_CopyCardInfo	= new CardInfo(m_CardInfo.ID);
		m_CopyCardInfo.Count = m_CardInfo.Count;
		m_CopyCardInfo.BagSlot = m_CardInfo.BagSlot;
		m_CopyCardInfo.BagID = m_CardInfo.BagID;
		m_CopyCardInfo.Level = m_CardInfo.Level;
		m_CopyCardInfo.EXP = m_CardInfo.EXP;
		m_CopyCardInfo.flag = m_CardInfo.flag;
	}
	/// <summary>
	/// 初始化基本信息 首次使用
	/// </summary>
	private void CheckBaseInfo() {
		// MaxAddExp is the exp still needed to stand one short of levelling past MaxToLevel. With
		// ExpData {1:100, 2:200}, MaxToLevel 3 and GetCardExp(3) = 300, the cap total is
		// 100+200+299 = 599. A level 2 card with 50 EXP already holds 150, leaving 449.
		MaxToLevel = PlayerInfoDataTool.FindCardMaxLevel();
		MaxAddExp = 0;
		for (int i=1; i<MaxToLevel; ++i) {
			if (!DataManager.Instance.ExpData.ContainsKey(i)) {
				continue;
			}
			int _Exp = DataManager.Instance.ExpData[i];	// 查数据库
			MaxAddExp += _Exp;
		}
		MaxAddExp += CardInfo.GetCardExp(MaxToLevel) - 1;
		int _OldCardTotalExp = 0;
		for (int i=1; i<m_CopyCardInfo.Level; ++i) {
			int _Exp = DataManager.Instance.ExpData[i];	// 查数据库
			_OldCardTotalExp += _Exp;
		}
		_OldCardTotalExp += m_CopyCardInfo.EXP;
		MaxAddExp = MaxAddExp - _OldCardTotalExp;
	}
}
