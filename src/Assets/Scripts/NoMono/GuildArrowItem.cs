/*
 * Switches every sprite in the list between two arrow sprite names, the first for true and the
 * second for false.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildArrowItem : MonoBehaviour {
	[SerializeField]
	List<NGUISprite> m_Sprit = new List<NGUISprite>();

	void Start () {
	
	}

	public void Set (bool _val) {
		if (_val) {
			for (int i = 0 ; i < m_Sprit.Count; i ++) {
				m_Sprit[i].spriteName = "Arrow_2";
			}
		} else {
			for (int i = 0 ; i < m_Sprit.Count; i ++) {
				m_Sprit[i].spriteName = "Arrow_2_0";
			}
		}
	}
}
