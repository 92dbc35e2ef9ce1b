/*
 * Keeps a running total of collected drops, updating the label and replaying a tween on each Add.
 */
using UnityEngine;

public class DropNum : MonoBehaviour {

	[SerializeField]
	private NGUISprite m_Icon;

	[SerializeField]
	private NGUILabel m_NumText;

	[SerializeField]
	private NGUITweener m_AddTween;

	private int m_Num;

	private int m_Current;

	// Use this for initialization
	void Start () {
		m_NumText.text = m_Current.ToString();
	}

	public void Add(int _val)
	{
		m_Num += _val;
		m_NumText.text = m_Num.ToString();
		// Resetting before Play restarts the tween on every Add.
		m_AddTween.Reset();
		m_AddTween.Play(true);
	}
}
