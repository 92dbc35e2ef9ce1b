/*
 * Shows one day's entry in a daily reward list. Set records the 1-based day, fills the reward
 * holder one frame later, sets the claimed, claimable or locked visuals from the shared reward
 * status vector, and shows a VIP double badge. The claimable effect is lit only for day 1, or when
 * every earlier day is already claimed. A scrolling panel can call TestPosition to hide that
 * effect while the item is outside its visible band. Clicking opens the receive dialog for this
 * day.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DayRewardContinueItem : MonoBehaviour
{
	#region EDITOR_MEMBERS

	[SerializeField]
	private NGUILabel m_VipDoubleText;
	
	[SerializeField]
	private GameObject m_GetState;
	
	[SerializeField]
	private GameObject m_VipgObj;
	
	[SerializeField]
	private BaseBagHolder m_Obj;
	
	[SerializeField]
	private GameObject m_VFXItem;
	
	#endregion
	
	/// <summary>
	/// The day is 1-based, so status lookups use dayID - 1. Set must store it before UpdateState
	/// runs, because OnAnimation reads it.
	/// </summary>
	private int dayID;
	/// <summary>
	/// This is true only while the claimable effect is lit, and TestPosition does nothing unless it
	/// is set.
	/// </summary>
	private bool m_IsReward;

	float destructTime = 9999999f;

	void Start()
	{
	}

	public void Set(int sDay, int sID, int sNm)
	{
		dayID = sDay;
		InitReward(sID, sNm);
		UpdateState(sDay);
		SetVipInfo(sDay);
	}
	
	
	private void InitReward(int tID, int tNum)
	{
		StartCoroutine(CreateSingleItem(tID, tNum));
	}
	
	IEnumerator CreateSingleItem(int iID, int iNum)
	{
		// Waits one frame, so the holder is filled on the next frame rather than inside Set.
		yield return null;
		m_Obj.Set(iID, iNum);
	}
	
	private void SetVipInfo(int tDay)
	{
		if (PlayerInfomation.Instance.dayRewardVipMap.ContainsKey(tDay))
		{
			int status = PlayerInfomation.Instance.dayRewardVipMap[tDay];
			
			// A nonzero status is shown as the VIP level that doubles the reward, so status 3
			// displays "V3 x2".
			if (status != 0)
			{
				NGUITools.SetActive(m_VipgObj, true);
				m_VipDoubleText.text = string.Format ("V{0} x2",status);
			}
			else
			{
				NGUITools.SetActive(m_VipgObj, false);
			}
		}
		else
		{
			Debug.LogError("The day is not exist");
			NGUITools.SetActive(m_VipgObj, false);
		}
	}
	
	private void UpdateState(int DayId)
	{
		// Day 1 reads element 0, so DayId must be at least 1 and within the vector's length.
		if ((int)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[DayId - 1]
		    == (int)PlayerInfomation.DayRewardStatus.DRS_GOT)
		{
			NGUITools.SetActive(m_GetState, true);
			NGUITools.SetActive(m_VFXItem.gameObject, false);
			m_IsReward = false;
		}
		else
		{
			NGUITools.SetActive(m_GetState, false);
		}

		if ((int)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[DayId - 1]
		    == (int)PlayerInfomation.DayRewardStatus.DRS_CAN_GET)
		{
			// If neither check passes, the effect and m_IsReward keep whatever state they already
			// had.
			if (DayId == 1 || OnAnimation())
			{
				NGUITools.SetActive(m_VFXItem.gameObject, true);
				m_IsReward = true;
			}
		}

		if ((int)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[DayId - 1]
		    == (int)PlayerInfomation.DayRewardStatus.DRS_CANNOT_GET)
		{
			NGUITools.SetActive(m_VFXItem.gameObject, false);
			m_IsReward = false;
		}
	}

	/// <summary>
	/// Returns true only when days 1 to dayID - 1 are all claimed, and stops at the first day that
	/// is not. For dayID 4 with statuses GOT, GOT, CAN_GET it returns false at day 3. For day 1 the
	/// loop never runs and the result is false, which is why UpdateState tests day 1 on its own.
	/// </summary>
	private bool OnAnimation()
	{
		bool bflag = false;
		
		for(int i=1; i<dayID; i++)
		{
			if( (int)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[i-1]
			   == (int)PlayerInfomation.DayRewardStatus.DRS_GOT )
			{
				bflag = true;
			}
			else
			{
				bflag = false;
				return bflag;
			}
		}
		
		return bflag;
	}
	
	private void OnClick()
	{
		PanelManagerCtrl.ShowDialog("DailyRewardReceive_Dlg");
		PanelManagerCtrl.GetDialogComponent<Panel_DailyRewardReceive>("DailyRewardReceive_Dlg").Set(dayID);
	}
	
	/// <param name="pTran"></param>
	/// <param name="pUp"> up and down is panel's up and down Area, in the panel's' localspace</param>
	/// <param name="pDown"> </param>
	public void TestPosition(Transform pTran, float pUp, float pDown)
	{
		if (!m_IsReward)
			return;
		
		// Converts the effect's world position into pTran's local space so it can be compared with
		// pUp and pDown. Because the comparisons are strict, a point exactly on an edge counts as
		// outside.
		Vector3 localposition = pTran.InverseTransformPoint(m_VFXItem.transform.position);

		if (localposition.y > pDown && localposition.y < pUp)
		{
			NGUITools.SetActive(m_VFXItem.gameObject, true);
		}
		
		else
		{
			NGUITools.SetActive(m_VFXItem.gameObject, false);
		}
	}
	
}
