/*
 * Shows or hides a red marker object according to the upgrade check that m_type selects. One Set
 * reads that check from a single card. The list Set hands the list to ResetFlag, which reports
 * whether any card passes, so the marker appears when at least one card can be upgraded.
 */
using UnityEngine;

public class CardRedIcon : MonoBehaviour 
{
	[SerializeField]
	private GameObject m_Obj;

	public CardRedIconType m_type;

	void Start () 
	{
	
	}

	public void Set(CardInfo _Info)
	{
		if(m_type == CardRedIconType.Evolve)
		{
			m_Obj.SetActive(_Info.CanEvolve);
		}
		else if(m_type == CardRedIconType.Level)
		{
			m_Obj.SetActive(_Info.CanLevel);
		}
		else if(m_type == CardRedIconType.Skill)
		{
			m_Obj.SetActive(_Info.CanSkill);
		}
		else if(m_type == CardRedIconType.Upgrade_Evolve_Skill)
		{
			m_Obj.SetActive(_Info.CanEvolve || _Info.CanSkill || _Info.CanLevel);
		}
		else if(m_type == CardRedIconType.CardEquipmentAll)
		{
			m_Obj.SetActive(_Info.CanEquipmentLevel);
		}
		else
		{
			m_Obj.SetActive(false);
		}
	}

	/// <summary>
	/// CardEquipmentAll and any type not listed here hide the marker, although the single-card Set
	/// handles CardEquipmentAll.
	/// </summary>
	public void Set(System.Collections.Generic.List<CardInfo> _List)
	{
		if(m_type == CardRedIconType.Evolve)
		{
			m_Obj.SetActive(ResetFlag(_List));
		}
		else if(m_type == CardRedIconType.Level)
		{
			m_Obj.SetActive(ResetFlag(_List));
		}
		else if(m_type == CardRedIconType.Skill)
		{
			m_Obj.SetActive(ResetFlag(_List));
		}
		else if(m_type == CardRedIconType.Upgrade_Evolve_Skill)
		{
			m_Obj.SetActive(ResetFlag(_List));
		}
		else
		{
			m_Obj.SetActive(false);
		}
	}

	bool ResetFlag(System.Collections.Generic.List<CardInfo> _List)
	{
		bool tFlag = false;
		// Stops at the first card whose flag is true; an empty list leaves the flag false, so the
		// marker is hidden.
		for(int i = 0; i < _List.Count; i++)
		{
			if(m_type == CardRedIconType.Evolve)
			{
				tFlag = _List[i].CanEvolve; 
			}
			else if(m_type == CardRedIconType.Level)
			{
				tFlag = _List[i].CanLevel; 
			}
			else if(m_type == CardRedIconType.Skill)
			{
				tFlag = _List[i].CanSkill; 
			}
			else if(m_type == CardRedIconType.Upgrade_Evolve_Skill)
			{
				tFlag = _List[i].CanSkill | _List[i].CanLevel | _List[i].CanEvolve; 
			}
			else
			{
				m_Obj.SetActive(false);
			}

			if(tFlag) {break;}
		}

		return tFlag;
	}

}
