/*
 * Shows a red dot while any daily reward is claimable. The count is redone on Start and again
 * whenever MenuObject raises its get-reward or daily reward events, and both handlers are removed
 * in OnDestroy.
 */
using UnityEngine;

public class DayRewardNumItem : MonoBehaviour
{
	#region  EDITOR_MEMBERS
	[SerializeField]
	private GameObject m_RedIcon;
	#endregion
	// Use this for initialization
	void Start ()
	{
		MenuObject.Instance.onGetDayReward += onGetDayReward;
		MenuObject.Instance.onSendDailyReward += Init;

		Init();
	}
	
	private void OnDestroy()
	{
		MenuObject.Instance.onGetDayReward -=onGetDayReward;
		MenuObject.Instance.onSendDailyReward -= Init;
	}
	
	private void Init()
	{

		int num =  GetDayReWardState();
		m_RedIcon.gameObject.SetActive(num != 0);
	}
	
	private void onGetDayReward(int DayId)
	{
		Init();
	}
	
	private int GetDayReWardState()
	{
		// With no reward data the count is 0, so the dot hides.
		if(PlayerInfomation.Instance.DayRewrad == null)
		{
			return 0;
		}
		
		int flag =0;
		//2 is already get ,1 means to get reward;
		for(int i =0, cnt= PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap.Count; i < cnt; i++)
		{
			if( (int)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[i] == 1)
			{
				flag ++;
			}
		}
		
		return flag;
	}
	
	
}
