/*
 * Shows a card's experience as a current/max label and a slider fraction; Set stores the card and
 * ResetExp redraws from it after its values change.
 */
using UnityEngine;

public class ExpItem : MonoBehaviour {
	[SerializeField]
	NGUISlider m_CurrentExpSlider;
	[SerializeField]
	NGUILabel m_CurrentExp;
	
	CardInfo m_CardInfo;
	void Start () {
	}
	
	void InitInfo() {
		InitExpInfo (m_CardInfo.EXP, m_CardInfo.CurMaxExp);
		InitExp ();
	}
	
	void InitExpInfo (int pL, int pR) {
		if (null != m_CurrentExp) {
			m_CurrentExp.text = string.Format ("{0}/{1}", pL, pR);
		}
	}
	
	void InitExp () {
		if (null != m_CardInfo && null != m_CurrentExpSlider) {
			// Example: EXP 30 of CurMaxExp 120 gives a slider value of 0.25.
			m_CurrentExpSlider.sliderValue = (float)(m_CardInfo.EXP) / (float)(m_CardInfo.CurMaxExp);
		}
	}
	
	public void Set(CardInfo _CardInfo) {
		m_CardInfo = _CardInfo;
		InitInfo ();
	}
	
	public void ResetExp () {
		InitInfo ();
	}
}
