using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Desc：大厅主界面左下卡牌信息
/// </summary>
public class LobbyCardProperties : MonoBehaviour {

	/// <summary>
	/// PropListLab	属性列表
	/// </summary>
	[SerializeField]
	private List<NGUILabel> m_PropListLab;

	/// <summary>
	/// Grid	属性列表
	/// </summary>
	[SerializeField]
	private NGUIGrid m_Grid;

	/// <summary>
	/// Grid	属性列表
	/// </summary>
	[SerializeField]
	private NGUITable m_Tabel;

	/// <summary>
	/// Panel	zoom 列表
	/// </summary>
	[SerializeField]
	private NGUIDraggablePanel m_panel;

	/// <summary>
	/// CardInfo	当前卡牌信息
	/// </summary>
	private CardInfo m_CardInfo = null;

	/// <summary>
	/// Unity function
	/// </summary>
	void Start() {
		Init();
	}

	/// <summary>
	/// 初始化
	/// </summary>
	private void Init() {

	}

	/// <summary>
	/// 初始化信息
	/// </summary>
	private void InitInfo() {
		InitInfoProp();
		if (m_Grid != null) {
			m_Grid.Reposition();
		} else {
			m_Tabel.Reposition();
		}
		m_panel.ResetPosition();	// 重置界面
	}
	
	/// <summary>
	/// 初始化卡牌的属性信息
	/// </summary>
	private void InitInfoProp() {
		if (m_CardInfo == null) {
			return;
		}
		int _MaxPropCount = 16;
		int _Index = 0;
		for (int i=0 ; i<2 ; ++i) {
			m_PropListLab[_Index].gameObject.SetActive(true);
			if (i == 0) {
				m_PropListLab[_Index].text = string.Format("{0}: {1} \n{2}"	// 类型
					, StringLoc.Loc("UI_Prop_Type")
					, CardTool.GetTypeString(m_CardInfo)
					, CardTool.GetTypeStringDes(m_CardInfo));
			} else if (i == 1) {
				m_PropListLab[_Index].text = string.Format("{0}: {1}"		// TDS
					, StringLoc.Loc("UI_CardTDS_Type")
					, CardTool.GetTDSString(m_CardInfo));
			}
			_Index += 1;
		}
		for (int i=0; i<m_PropListLab.Count; ++i) {
			float _PropInfo = m_CardInfo.GetPropInfo(i);
			string _PropInfoFormat = m_CardInfo.GetPropInfoFormat(i);
			string _PropDes = CardTool.PropDesInfo(i);
			if (i < _MaxPropCount && _PropInfo > 1e-08) {
				m_PropListLab[_Index].gameObject.SetActive(true);
				m_PropListLab[_Index].text = string.Format("{0}: [ffffff]{1}[-]"
					, _PropDes
					, _PropInfoFormat);
				_Index += 1;
			}
		}
		for (int i=_Index; i<m_PropListLab.Count; ++i) {
			m_PropListLab[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Set the specified _Info.
	/// </summary>
	/// <param name="_Info">Info.</param>
	public void Set(CardInfo _Info) {
		m_CardInfo = _Info;
		InitInfo();
	}
}
