/*
 * Shows or hides a marker object for one equipment item or a list of them, according to m_type:
 * evolve, level or star readiness; any other type hides it.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipmentRedIcon : MonoBehaviour {
	[SerializeField]
	GameObject m_Obj;
	public RedIconType m_type;

	void Start () {
		
	}

	public void Set (EquipmentInfo _Info) {
		if (m_type == RedIconType.Evolve) {
			m_Obj.SetActive (_Info.CanEvolve );
		} else if (m_type == RedIconType.Level) {
			m_Obj.SetActive (_Info.CanLevel);
		} else if (m_type == RedIconType.Star) {
			m_Obj.SetActive (_Info.CanStar);
		} else {
			m_Obj.SetActive (false);
		}
	}

	public void Set (List<EquipmentInfo> _List) {
		if (m_type == RedIconType.Evolve) {
			m_Obj.SetActive (ResetFlag(_List));
		} else if (m_type == RedIconType.Level) {
			m_Obj.SetActive (ResetFlag(_List));
		} else if (m_type == RedIconType.Star) {
			m_Obj.SetActive (ResetFlag(_List));
		} else {
			m_Obj.SetActive (false);
		}
	}

	/// <summary>
	/// Stops at the first item whose flag for m_type is true; an empty list gives false.
	/// </summary>
	bool ResetFlag (List<EquipmentInfo> _List) {
		bool tFlag = false;
		for (int i = 0; i < _List.Count; i++) {
			if (m_type == RedIconType.Evolve) {
				tFlag = _List [i].CanEvolve;
			} else if (m_type == RedIconType.Level) {
				tFlag = _List [i].CanLevel;
			} else if (m_type == RedIconType.Star) {
				tFlag = _List [i].CanStar;
			} else {
				m_Obj.SetActive (false);
			}
			if (tFlag) {
				break;
			}
		}
		return tFlag;
	}
}
