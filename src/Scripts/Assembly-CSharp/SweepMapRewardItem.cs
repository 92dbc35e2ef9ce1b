/*
 * Fills one sweep result row. Set writes the title with the row index and toggles the background
 * by index parity. It then puts the normal rewards and then the special rewards into the
 * serialized holders, in order.
 */
using System.Collections.Generic;
using UnityEngine;

public class SweepMapRewardItem : MonoBehaviour
{
    [SerializeField]
    private List<BaseBagHolder> m_RewardItem;

    [SerializeField]
    private NGUILabel m_Title;

    [SerializeField]
    private GameObject m_BG;

    private int           m_MapID;

	void Start () 
	{	
	}

    public void Set(vectorRewardItems rewardList, vectorRewardItems SperewardList, int pMapID, int Index)
    {
        m_Title.text = string.Format(StringLoc.Loc("UI_SweepTitie"), Index);
        // Background is hidden on even indexes and shown on odd ones, so rows alternate, e.g.
        // Index 3 shows it and Index 4 hides it.
        m_BG.SetActive(!(Index % 2 == 0));
        m_MapID = pMapID;
        CreateItem(rewardList,SperewardList);
    }

    private void CreateItem(vectorRewardItems rewardList, vectorRewardItems SperewardList)
    {
        // Normal rewards come first, then special ones, so special rewards take the holders after
        // the normal ones.
        vectorRewardItems list = new vectorRewardItems();
        list.AddRange(rewardList);
        list.AddRange(SperewardList);

        int index = 0;
        for (int i = 0; i < m_RewardItem.Count; i++)
        {
            // Extra holders beyond the reward count are left untouched, and extra rewards beyond
            // the holder count are dropped. Here index always advances in step with i.
            if (i < list.Count && index < m_RewardItem.Count)
            {
                // Each element is expected to be an SRewardItem; any other element type makes this
                // cast throw.
                SRewardItem tReward = (SRewardItem)list[i];
                m_RewardItem[index].Set(tReward.itemID,tReward.count);
                index++;
            }
        }
    }
}
