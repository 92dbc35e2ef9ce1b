/*
 * Shows a card's level and experience bar, previews how far a chosen list of items would raise it,
 * and animates the bar from the old card state to a new one. Set resets the display, fills it from
 * the card, then computes the preview. PlayAnimation interpolates level-plus-fraction values frame
 * by frame and ends by calling Set with the new card and no items, so m_CardInfo becomes the new
 * state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CardExpItem : MonoBehaviour 
{
	[SerializeField]
	private NGUILabel m_CurrentExp;

	[SerializeField]
	private NGUILabel m_CardLevel;

	[SerializeField]
	private NGUILabel m_AddExp;

	[SerializeField]
	private NGUISlider m_AddExpSlider;

	[SerializeField]
	private NGUISlider m_CurrentExpSlider;

	private CardInfo m_CardInfo;

	/// <summary>
	/// Total shown as added experience during the animation; the label counts down from this to
	/// zero.
	/// </summary>
	private int m_AddTotalExp = 0;

	/// <summary>
	/// Public sum of experience from the last previewed item list.
	/// </summary>
	public int ClientAddTotalExp = 0;

	void Start () 
	{

	}
	
	public void Set(CardInfo pCardInfo, List<int> pList)
	{
		m_CardInfo = pCardInfo;
		Init();
		InitAddExp(pList);
	}

	void Update () 
	{

	}

	void ResetExp()
	{
		if(m_AddExpSlider != null)
		{
			m_AddExpSlider.sliderValue = 0;
		}

		if(m_CurrentExpSlider != null)
		{
			m_CurrentExpSlider.sliderValue = 0;
		}

		if(m_CurrentExp != null)
		{
			m_CurrentExp.text = "0/0";
		}

		if(m_CardLevel != null)
		{
			m_CardLevel.text = string.Empty;
		}

		if(m_AddExp != null)
		{
			m_AddExp.text = string.Empty;
		}
	}

	void Init()
	{
		//重置经验条
		ResetExp();

		//初始化信息栏
		InitInfo();

		//初始化经验条
		InitExp();
	}

	void InitInfo()
	{
		//横幅上的经验
		InitExpInfo(m_CardInfo.EXP, m_CardInfo.CurMaxExp);

		//横幅上的等级
		InitLevel(m_CardInfo.Level);
	}

	void InitExpInfo(int pL,int pR)
	{
		//横幅上的经验
		if(m_CurrentExp != null)
		{
			m_CurrentExp.text = string.Format("{0}/{1}", pL, pR);
		}
	}

	void InitLevel(int pLevel)
	{
		//横幅上的等级
		if(m_CardLevel != null)
		{
			m_CardLevel.text = string.Format(StringLoc.Loc("UI_Level"), pLevel);
		}
	}

	void InitExp()
	{
		//第1条解析,经验显示条
		if(m_CardInfo != null && m_CurrentExpSlider != null)
		{
			m_CurrentExpSlider.sliderValue = (float)m_CardInfo.EXP / (float)m_CardInfo.CurMaxExp;
		}
	}

	void InitAddExpNum(int pAddexp)
	{
		m_AddExp.text = string.Format(StringLoc.Loc("tAddExp"), pAddexp);
	}

	void InitAddExp(List<int> pList)
	{
		if(m_CardInfo != null && m_AddExpSlider != null)
		{
			//计算能加多少 EXP
			int mAddExp = 0;
			// Each listed ID counts once per occurrence, and only AddEXP items add their IntParam.
			for(int i=0;i<pList.Count;i++)
			{
				int mID = pList[i];
				if(DataManager.Instance.ItemData[mID].ItemType == (int)EUseItemType.AddEXP)
				{
					mAddExp += DataManager.Instance.ItemData[mID].IntParam;
				}
			}

			//赋值进度条
			if(mAddExp + m_CardInfo.EXP >= m_CardInfo.CurMaxExp)
			{
				m_AddExpSlider.sliderValue = 1.0f;
			}
			else
			{
				m_AddExpSlider.sliderValue = (float)(mAddExp + m_CardInfo.EXP) / (float)m_CardInfo.CurMaxExp;
			}

			ClientAddTotalExp = mAddExp;

			//AddExp
			InitAddExpNum(mAddExp);
		}
	}

	public void PlayAnimation(CardInfo pCardInfo, float flyTime, float totalExp)
	{
		m_AddTotalExp = (int)totalExp;
		m_AddExpSlider.sliderValue = 0;
		StartCoroutine(AnimationExp(pCardInfo, flyTime));
	}

	IEnumerator AnimationExp(CardInfo pCardInfo, float flyTime)
	{
		yield return null;

		float tmpStartTime = Time.realtimeSinceStartup;
		float tNextTime= Time.realtimeSinceStartup;
		float tmpAddTime= 0;

		// Level plus bar fraction in one number: level 3 at 50/100 is 3.5, and a new state of
		// level 5 at 20/200 is 5.1, so the value climbs 1.6 over flyTime.
		float oldExp = (float)m_CardInfo.Level + ((float)(m_CardInfo.EXP)/m_CardInfo.CurMaxExp);
		float newExp = (float)pCardInfo.Level + ((float)pCardInfo.EXP/pCardInfo.CurMaxExp);

		float AddexpValue = newExp - oldExp;

		while(Time.realtimeSinceStartup - tmpStartTime <= flyTime)
		{
			// Elapsed unscaled time, clamped to flyTime; halfway through a 1 s flight the value is
			// 3.5+0.8 = 4.3, shown as level 4 with the bar at 0.3.
			tmpAddTime = tNextTime - tmpStartTime >= flyTime ? flyTime : tNextTime - tmpStartTime;

			float tmpAdd = tmpAddTime*AddexpValue/flyTime;
			tmpAdd += oldExp;

			InitLevel((int)tmpAdd);
			InitAddExpNum((int)(m_AddTotalExp * (flyTime-tmpAddTime)/flyTime));
			int tmpIntAdd = (int)tmpAdd;
			float tmpsliderValue = tmpAdd - tmpIntAdd;

			m_CurrentExpSlider.sliderValue = tmpsliderValue;

			InitExpInfo((int)(tmpsliderValue * DataManager.Instance.ExpData[((int)tmpAdd)]), (int)DataManager.Instance.ExpData[((int)tmpAdd)]);

			yield return null;

			tNextTime = Time.realtimeSinceStartup;
		}

		// The loop can stop just short of the target value, so this final Set snaps the display to
		// the exact new state.
		Set(pCardInfo, new List<int>());
	}
}
