/*
 * Displays one activity reward tier: a title, up to the slot count of reward items, progress, and
 * a claim button that sends a reward request. Set must be called before SetState or a click, since
 * both read rewardData.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActRewardItem : MonoBehaviour 
{
	[SerializeField]
	private NGUILabel m_Title;

	[SerializeField]
	private NGUITable m_Table;

	[SerializeField]
	private NGUILabel m_Num;					//进度显示

	[SerializeField]
	private XUIButton m_ReceiveBtn;				//领取按钮

	[SerializeField]
	private List<BaseBagItem> m_ItemList = new List<BaseBagItem>();	//3个

    private SActivityRewardData rewardData;

	void Start () 
	{
		m_ReceiveBtn.AddClickDelegate(ReceiveDelegate);
	}

	void Update () 
	{
	
	}

	public void Set(SActivityRewardData data)
	{
        rewardData = data;
		m_Title.text = string.Format(StringLoc.Loc("ActivityRewardTitle" + data.type.Get()), data.num);
		int t = 0;
		// Rewards beyond the slot count are dropped and unused slots are hidden; e.g. 3 slots and
		// 2 rewards fill slots 0 and 1 and hide slot 2.
		foreach(var v in data.reward)
		{
			m_ItemList[t++].Set(v.itemID, v.Count);
			if(t >= m_ItemList.Count) break;
		}
		while(t < m_ItemList.Count)
		{
			m_ItemList[t++].gameObject.SetActive(false);
		}
	}

    public void SetState(SActivityRecData state)
    {
        m_Num.text = state.num + "/" + rewardData.num;
        // Disabled while progress is below the target or the activity already appears in
        // rewardMap; otherwise the button's state is left as it is.
        if (state.num < rewardData.num)
        {
            m_ReceiveBtn.isEnabled = false;
        }
        else if (state.rewardMap.ContainsKey(rewardData.activityID))
        {
            m_ReceiveBtn.isEnabled = false;
        }
    }

	void ReceiveDelegate(GameObject obj)
	{
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetActivityReward(rewardData.activityID));
        PanelManagerCtrl.ShowWait();
	}
}
