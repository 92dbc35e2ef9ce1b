/*
 * Displays a card's power, cost and name next to a CardItem; Set stores the CardInfo and refreshes
 * every label at once.
 */
using UnityEngine;

public class CardItem_HomeItem : MonoBehaviour
{
	[SerializeField]
	private CardItem m_CardItem;

	[SerializeField]
	private NGUILabel m_Poser;

	[SerializeField]
	private NGUILabel m_Cost;

	[SerializeField]
	private NGUILabel m_CardName;

	private CardInfo m_Info;

	public CardInfo Info {get{return m_Info;}}

	void Start ()
	{
	
	}

	public void Set(CardInfo _Info)
	{
		m_Info = _Info;
		InitInfo();
	}

	public bool IsEmpty()
	{
		// Empty when no info was set, or when the inner CardItem reports no info.
		return (m_Info == null)
			|| (m_CardItem.Info == null);
	}

	void InitInfo()
	{
		m_Poser.text = string.Format(StringLoc.Loc("UI_Power"), m_Info.Power);
		m_Cost.text = string.Format(StringLoc.Loc("UI_Cost"), m_Info.Cost);
		m_CardName.text = m_Info.CardName;
		m_CardName.FitLabel();
		m_CardItem.Set(m_Info);
	}

}
