/*
 * Shows one achievement row: its description, reward icon and count, a progress label, and a claim
 * button with an effect that is on only while the reward can be claimed. Set stores the data and
 * fills the row from the player's reward flags and progress counters. Clicking the button sends a
 * claim request and shows the wait dialog. TestPosition hides the effect of a claimable row when
 * the row lies outside a vertical band.
 */
using UnityEngine;

public class AchievementItem : MonoBehaviour {

	[SerializeField] NGUILabel m_AchievementName; 
	[SerializeField] NGUILabel m_AchievementStateLabel; 
	[SerializeField] BaseBagItem m_PrefabItem;
	[SerializeField] NGUILabel m_NumText;
	[SerializeField] XUIButton m_GetGift;
	[SerializeField] GameObject m_Vfx;

	private AchievementData m_AchievementData;
	private bool m_IsReward;
	// Use this for initialization
	void Start () {
		m_GetGift.AddClickDelegate(GetGiftDelegate);
	}

	public void Set(AchievementData tAchievementData)
	{
		m_AchievementData = tAchievementData;
		Init(tAchievementData);
	}

	private void Init(AchievementData tAchievementData)
	{
		SetState (tAchievementData);
		m_PrefabItem.Set(tAchievementData.RewardID, 0);
		m_NumText.text = string.Format("×" +"{0}",tAchievementData.RewardNum);
	}

	private void SetState(AchievementData _AchievementData)
	{
		bool _AlReady = false;
		int _TargetVal = 0;
		// A criteria value of zero or less is treated as 1, so the target is never 0; e.g.
		// CriteriaValue 0 with counter 3 shows 1/1 and is claimable.
		int _AchVal = _AchievementData.CriteriaValue>0?_AchievementData.CriteriaValue:1;
		m_AchievementName.text = _AchievementData.Description;
		if (PlayerInfomation.Instance.AchievementRewardFlag != null && PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey (_AchievementData.Id)) {
			_AlReady = PlayerInfomation.Instance.AchievementRewardFlag[_AchievementData.Id];
		} 

		if (PlayerInfomation.Instance.AchievementProgress != null && PlayerInfomation.Instance.AchievementProgress.ContainsKey (_AchievementData.CriteriaEntry)) {
			_TargetVal = PlayerInfomation.Instance.AchievementProgress[_AchievementData.CriteriaEntry].counter;
		}
		// A claimed entry only greys the name. It leaves the button, the effect and m_IsReward as
		// they were, and no branch resets the name colour.
		if (_AlReady) {
			m_AchievementName.color = Color.grey;
		} else if (_AchievementData.CriteriaType == 26 || _AchievementData.CriteriaType == 30) {


			// For criteria types 26 and 30 the test is reversed: the reward is claimable when the
			// counter is nonzero and no greater than the criteria value. For example, a counter of
			// 2 against a value of 5 qualifies, while 0 or 6 does not.
			if(_TargetVal <= _AchVal && _TargetVal != 0){
				m_GetGift.isEnabled = true;
				m_Vfx.gameObject.SetActive(true);
				m_IsReward = true;
			}else{
				m_GetGift.isEnabled = false;
				m_Vfx.gameObject.SetActive(false);
				m_IsReward = false;
			}
		} else if (_TargetVal >= _AchVal) {
			m_GetGift.isEnabled = true;
			m_Vfx.gameObject.SetActive(true);
			m_IsReward = true;
		} else {
			m_GetGift.isEnabled = false;
			m_Vfx.gameObject.SetActive(false);
			m_IsReward = false;
		}



		// Those two types show 0/1 or 1/1 by the same test. Other types show progress capped at
		// the target, e.g. a counter of 7 against 5 shows 5/5.
		if(_AchievementData.CriteriaType == 26 || _AchievementData.CriteriaType == 30)
		{
			m_AchievementStateLabel.text = string.Format("{0}/{1}", _TargetVal<= _AchVal&& _TargetVal != 0?1:0 , 1);
		}
		else
		{
			m_AchievementStateLabel.text = string.Format("{0}/{1}",_TargetVal >= _AchVal?_AchVal:_TargetVal,_AchVal);
		}
	}
	public AchievementData GetAchievementData()
	{
		return m_AchievementData;
	}


	/// <summary>
	/// The claim is sent whenever the flag dictionary holds this achievement's id, whatever value
	/// is stored for it.
	/// </summary>
	private void GetGiftDelegate(GameObject tObj)
	{
		//请求数据，成就领取
		if (PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey (m_AchievementData.Id)) {
			PanelManagerCtrl.ShowWait ();
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol (ProtocolGame_SendRequest.GetCompleteAchievement (m_AchievementData.Id));
		}
	}


	/// <summary>
	/// Only claimable rows are affected. Their effect is shown while its position, taken in pTran's
	/// local space, has a y strictly between pDown and pUp.
	/// </summary>
	public void TestPosition(Transform pTran,float pUp,float pDown)
	{
		if(m_IsReward == false)
		{
			return;
		}
		Vector3 vg = pTran.InverseTransformPoint(m_Vfx.transform.position);
		if (vg.y>pDown&&vg.y<pUp) {	
			NGUITools.SetActive(m_Vfx,true);
		} else {
			NGUITools.SetActive(m_Vfx,false);
		}
	}

}
