/*
 * One player badge with two states. Set shows the portrait, level and name and hides the reward
 * part. SetReward shows the reward text and keeps the base part only when asked.
 */
using UnityEngine;

public class MinePlayerInfo : MonoBehaviour {

    [SerializeField]PlayerIconItem m_PlayerIocn;
    [SerializeField]NGUILabel m_PlayerLv;
    [SerializeField]NGUILabel m_PlayerName;
    [SerializeField]NGUILabel m_PlayerReward;
    [SerializeField]GameObject m_BaseInfo;
    [SerializeField]GameObject m_RewardInfo;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Set(int portrait,int lv,string name)
    {
        NGUITools.SetActive(m_BaseInfo, true);
        // This check lets Set work on a badge with no reward object assigned.
        if (m_RewardInfo != null)
        {
            NGUITools.SetActive(m_RewardInfo, false);
        }        
        m_PlayerLv.text = lv.ToString();
        m_PlayerName.text = name;
        m_PlayerIocn.Set(portrait);
    }
    public void SetReward(string reward,bool isVisble = false)
    {
        NGUITools.SetActive(m_BaseInfo, isVisble);
        NGUITools.SetActive(m_RewardInfo, true);
        m_PlayerReward.text = reward;
    }
}
