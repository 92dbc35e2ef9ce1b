/*
 * Shows an agent's buffs as a row of sprite slots. Set stores the agent and calls UpdateInfo,
 * which fills slots in buff order and hides the unused ones, so Set must run before UpdateInfo is
 * called directly.
 */
using UnityEngine;
using System.Collections.Generic;
using LogicModule;

public class BuffIcon : MonoBehaviour {

	[SerializeField]
	private List<NGUISprite> m_Icons;

	private Agent m_Agent;
	
	// Use this for initialization
	void Start () {
	
	}

	public void Set(Agent ag)
	{
		m_Agent = ag;
		UpdateInfo();
	}

	public void UpdateInfo()
	{
		int count = 0;
		foreach (var it in m_Agent.buff)
		{
			string icon = string.Empty;
			if (DataManager.Instance.BuffData.ContainsKey((int)it.Key))
			{
				icon = DataManager.Instance.BuffData[(int)it.Key].IconName;
			}
			
			if (icon != string.Empty)
			{
				// Buffs without a data entry or with an empty icon name take no slot, and buffs
				// beyond the last slot are dropped.
				if (count >= m_Icons.Count)
				{
					break;
				}
				
				m_Icons[count].enabled = true;
				m_Icons[count].spriteName = icon;
				m_Icons[count].MakePixelPerfect();
				count++;
			}
		}
		
		// Hides the leftover slots so icons from an earlier call don't linger; with 5 slots and 2
		// icons, slots 2 to 4 are disabled.
		for (; count < m_Icons.Count; count++)
		{
			m_Icons[count].enabled = false;
		}
	}
	
	void OnClick()
	{
		
	}
}
