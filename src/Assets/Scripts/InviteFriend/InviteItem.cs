/*
 * Shows one achievement row with its description, progress count, reward item and a claim button,
 * and sends a claim request when that button is pressed. Progress and claim state are read from
 * PlayerInfomation, keyed by the achievement's criteria entry and id. TestPosition lets a
 * scrolling parent switch the row's effect on only while it lies inside a vertical band.
 */
using UnityEngine;

public class InviteItem : MonoBehaviour
{
	[SerializeField]
	private XUIButton			m_GetBtn;
	[SerializeField]
	private NGUILabel			m_Content;
	[SerializeField]
	private NGUILabel			m_Count;
	[SerializeField]
	private BaseBagItem				m_RewardItem;
	[SerializeField]
	private NGUILabel			m_ItemNum;
	[SerializeField]
	private GameObject			m_VfxObj;
	
	private AchievementData		m_AchievementData;
	
	public InviteItem() : base()
	{
	}

	private void Start()
	{
		m_GetBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(GetBtnDelegate));
	}

	private void Update()
	{
	}

	public void Set(AchievementData tAchievementData)
	{
		m_AchievementData = tAchievementData;
		this.SetState(tAchievementData);
		this.SetRewardItem(tAchievementData.RewardID, tAchievementData.RewardNum);
	}

	public AchievementData GetAchievementData()
	{
		return m_AchievementData;
	}

	private void SetState(AchievementData _AchievementData)
	{
		bool flag = false;
		int num = 0;
		// A criteria value of 0 or less is treated as 1, so that it never acts as a target of
		// zero.
		int val = (_AchievementData.CriteriaValue <= 0) ? 1 : _AchievementData.CriteriaValue;
		if (PlayerInfomation.Instance.AchievementRewardFlag != null && PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(_AchievementData.Id))
		{
			flag = PlayerInfomation.Instance.AchievementRewardFlag[_AchievementData.Id];
		}
		if (PlayerInfomation.Instance.AchievementProgress != null && PlayerInfomation.Instance.AchievementProgress.ContainsKey(_AchievementData.CriteriaEntry))
		{
			num = PlayerInfomation.Instance.AchievementProgress[_AchievementData.CriteriaEntry].counter;
		}
		// When the reward flag is set, the button's active state is left as it was.
		if (flag)
		{
		}
		else if (num >= val)
		{
			NGUITools.SetActive(m_GetBtn.gameObject,true);
		}
		else
		{
			NGUITools.SetActive(m_GetBtn.gameObject,false);
		}
		m_Content.text = _AchievementData.Description;
		// Progress is capped at the target: with target 5, a counter of 7 shows "5/5" and a
		// counter of 3 shows "3/5".
		if (num >= val)
		{
			this.m_Count.text = string.Concat(new object[]
			{
				val,
				"/",
				 val
			});
		}
		else
		{
			this.m_Count.text = string.Concat(new object[]
			{
				num,
				"/",
				 val
			});
		}
	}

	private void SetRewardItem(int itemId,int itemNum)
	{
		m_RewardItem.Set(itemId, 0);
		m_ItemNum.text = "x"+itemNum;
	}

	private void GetBtnDelegate(GameObject tObj)
	{
		// The request is sent only when the reward flag dictionary already holds this id; the wait
		// panel is shown until a reply arrives.
		if (PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(this.m_AchievementData.Id))
		{
			PanelManagerCtrl.ShowWait();
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetCompleteAchievement(this.m_AchievementData.Id)); 
		}
	}

	public void TestPosition(Transform pTran, float pUp, float pDown)
	{
		Vector3 vector = pTran.InverseTransformPoint(m_VfxObj.transform.position);
		// Both bounds are exclusive, measured in pTran's local space.
		if (vector.y > pDown && vector.y < pUp)
		{
			NGUITools.SetActive(m_VfxObj, true);
		}
		else
		{
			NGUITools.SetActive(m_VfxObj, false);
		}
	}
}
