using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Desc：大厅主界面右下技能
/// </summary>
public class LobbyCardSkill : MonoBehaviour {
	/// <summary>
	/// LeftSkillPointLab	剩余技能点信息
	/// </summary>
	[SerializeField]
	private NGUILabel m_LeftSkillPointLab;
	[SerializeField]
	private NGUILabel m_LeftTimeLab;
	/// <summary>
	/// Grid	列表
	/// </summary>
	[SerializeField]
	private NGUIGrid m_Grid;
	/// <summary>
	/// 拖动窗口, 用于拖出虚影范围
	/// </summary>
	[SerializeField]
	private NGUIDraggablePanel m_DragPanel;
	/// <summary>
	/// SkillList	技能
	/// </summary>
	[SerializeField]
	private List<SkillItem> m_SkillList;
	/// <summary>
	/// AddSkillPoint	增加技能点
	/// </summary>
	[SerializeField]
	private XUIButton m_AddSkillPoint;
	/// <summary>
	/// CardInfo	当前卡牌信息
	/// </summary>
	private CardInfo m_CardInfo;

	/// <summary>
	/// Unity functin
	/// </summary>
	void Start() {
		// Every handler added here is removed in OnDestroy. An unremoved one would keep the
		// MenuObject singleton calling into a destroyed component.
		AddMenuObject();
		Init();
	}

	void OnDestroy() {
		RemoveMenuObject();
	}

	void Update() {
		// Redrawn every frame so the countdown label stays current.
		InitInfoLeftTime();
	}

	/// <summary>
	/// Adds the menu object.
	/// </summary>
	private void AddMenuObject() {
		MenuObject.Instance.onLocSkillPointUpdate += onLocSkillPointUpdate;
		MenuObject.Instance.onSkillPointUpdate 	+= onSkillPointUpdate;
		MenuObject.Instance.onLevelUpSkillResultFail += On_LevelUpSkillResultFail;
	}

	/// <summary>
	/// Removes the menu object.
	/// </summary>
	private void RemoveMenuObject() {
		MenuObject.Instance.onLocSkillPointUpdate -= onLocSkillPointUpdate;
		MenuObject.Instance.onLevelUpSkillResultFail -= On_LevelUpSkillResultFail;
		MenuObject.Instance.onSkillPointUpdate  -= onSkillPointUpdate;
	}

	/// <summary>
	/// Init this instance.
	/// </summary>
	private void Init() {
		m_AddSkillPoint.AddClickDelegate(AddPointDelegate);
	}

	/// <summary>
	/// Inits the info.
	/// </summary>
	private void InitInfo() {
		// SKillItem
		InitInfoCreateSkillItem();
		InitInfoLeftSkillPoint();
	}
	/// <summary>
	/// Needs m_CardInfo, so Set must have run first. Fragments show no point text.
	/// </summary>
	private void InitInfoLeftSkillPoint() {
		if (!m_CardInfo.IsFragment) {
			m_LeftSkillPointLab.text = string.Format(StringLoc.Loc("UI_SkillLeftPoint")
				, PlayerInfomation.Instance.SkillPoint, PlayerInfomation.Instance.SkillPointMax);
		} else {
			m_LeftSkillPointLab.text = string.Empty;
		}
		InitInfo_ResetAddBtnState();
	}
	private void InitInfoLeftTime() {
		if (m_CardInfo == null || m_CardInfo.IsFragment) {
			m_LeftTimeLab.text = string.Empty;
		} else {
			if (PlayerInfomation.Instance.SkillPoint == PlayerInfomation.Instance.SkillPointMax) {
				// At full points there is nothing to count down, so a fixed zero time is shown.
				m_LeftTimeLab.text = "00:00:00";
			} else {
				m_LeftTimeLab.text = PlayerInfoDataTool.LeftTime03_Hour((int)PlayerInfomation.Instance.SkillPointUpdateTime);
			}
		}
	}
	/// <summary>
	/// Inits the info create skill item.
	/// </summary>
	private void InitInfoCreateSkillItem() {
		ResetSkillItem();
	}
	/// <summary>
	/// 显示item
	/// </summary>
	private void ResetSkillItem() {
		// 技能信息
		List<SkillLearnInfo> _Skill = new List<SkillLearnInfo>(m_CardInfo.Skill.Values);
		// k is the next free slot. Learned skills fill slots first, in the dictionary's order; any
		// beyond m_SkillList.Count are not shown.
		int k = 0;
		// 已经学习的技能
		for (int i=0; i<m_SkillList.Count; ++i) {
			if (i < _Skill.Count) {
				m_SkillList[i].Set(m_CardInfo, _Skill[i].ID);
				k += 1;
			}
		}
		// 还没学习的技能
		CardData _Data = m_CardInfo.Data;
		for (int i=0; i<_Data.Skill.Length; ++i) {
			int _SkillID = _Data.Skill[i];
			if (_SkillID == 0 ||		// 上一个链接
				_SkillID == 1) {		// 该位置为空
				continue;
			}
			// Learned skills are keyed by the data ID divided by 1000 (12003 gives key 12), so a
			// skill already learned is not listed twice.
			if (m_CardInfo.Skill.ContainsKey(_SkillID/1000)) {
				continue;
			}
			if (k >= m_SkillList.Count) {
				continue;
			}
			// i+1 passes the 1-based position of the skill in the card data.
			m_SkillList[k].Set(m_CardInfo, _SkillID, i+1);
			k += 1;
		}
		// 多余的
		for (int i=k; i<m_SkillList.Count; ++i) {
			// -1 clears the slots left over.
			m_SkillList[i].Set(m_CardInfo, -1);
		}
	}
	/// <summary>
	/// Adds the point delegate.
	/// </summary>
	/// <param name="_Obj">Object.</param>
	private void AddPointDelegate(GameObject _Obj) {
		// The price is AddSkillPointMoney times the missing points: with a price of 50 and 3 of 5
		// points missing, it is 150. The button is only shown at 0 points, so in practice the
		// missing count is the full SkillPointMax.
		PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_AddPointTips"), 
			(GameEnum.AddSkillPointMoney * (PlayerInfomation.Instance.SkillPointMax-PlayerInfomation.Instance.SkillPoint))), PopAddPointDelegate);
	}
	/// <summary>
	/// Pops the add point delegate.
	/// </summary>
	/// <param name="result">Result.</param>
	private void PopAddPointDelegate(PopupEndResult result) {
		if (result == PopupEndResult.Ok) {
			RequestTool.Request_BuySkillPointReq();
		}
	}
	/// <summary>
	/// button显示状态
	/// </summary>
	private void InitInfo_ResetAddBtnState() {
		if (m_CardInfo.IsFragment) {
			m_AddSkillPoint.gameObject.SetActive(false);
		} else {
			// The buy button appears only when no points are left.
			m_AddSkillPoint.gameObject.SetActive(PlayerInfomation.Instance.SkillPoint == 0 );
		}
	}
	/// <summary>
	/// Ons the loc skill point update.
	/// </summary>
	/// <param name="_Point">point.</param>
	public void onLocSkillPointUpdate(int _Point) {
		if (!m_CardInfo.IsFragment) {
			m_LeftSkillPointLab.text = string.Format(StringLoc.Loc("UI_SkillLeftPoint")
				, _Point, PlayerInfomation.Instance.SkillPointMax);
		} else {
			m_LeftSkillPointLab.text = string.Empty;
		}
		InitInfo_ResetAddBtnState();
	}
	/// <summary>
	/// Ons the skill point update
	/// </summary>
	private void onSkillPointUpdate() {
		onLocSkillPointUpdate(PlayerInfomation.Instance.SkillPoint);
	}
	/// <summary>
	/// ons the level up skill result fail
	/// </summary>
	/// <param name="_SkillID">Skill I.</param>
	private void On_LevelUpSkillResultFail(int _SkillID) {
		// The failed level-up left the data unchanged, so the same card is applied again to redraw
		// it.
		Set(m_CardInfo);
	}
	/// <summary>
	/// Set the specified _Info.
	/// </summary>
	/// <param name="_Info">Info.</param>
	public void Set(CardInfo _Info) {
		m_CardInfo = _Info;
		InitInfo();
	}
	/// <summary>
	/// Ons the level up skill.
	/// </summary>
	/// <param name="_skillID">Skill I.</param>
	public void On_LevelUpSkill(int _skillID) {
		MenuObject.Instance.On_LobbyCardEvolveAnimEnd();
	}
}
