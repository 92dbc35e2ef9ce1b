/*
 * Lists one ActRewardItem per reward entry of the activity. Set calls the base, which fills
 * rewardData, then replaces the old item clones and pushes the activity record to them. A claim
 * event reapplies the stored record, and Show lays out the grid again and resets the scroll view.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityInfo_Reward : ActivityInfoBase
{
    [SerializeField]private NGUIGrid m_Grid;
    [SerializeField]private NGUIDraggablePanel m_Panel;
    [SerializeField]private ActRewardItem m_ActRewardItem;
    
    SActivityRecData m_State;
    private List<ActRewardItem> m_Items = new List<ActRewardItem>();
    
    void OnEnable()
    {
        MenuObject.Instance.onGetActivityReward += onGetReward;
    }
    
    void OnDisable()
    {
        MenuObject.Instance.onGetActivityReward -= onGetReward;
    }
    
    public override void Show()
    {
        base.Show();
        m_Grid.Reposition();
        m_Panel.ResetPosition();
    }
    
    public override void Set(SActivityControlData cdata, MapActivityRewardData rewardMap, SActivityRecData activityRecMap)
    {
        base.Set(cdata, rewardMap, activityRecMap);
        
        foreach(var item in m_Items)
        {
            // Detached first because Destroy only takes effect at the end of the frame, so the old
            // item leaves the grid at once.
            item.transform.parent = null;
            Destroy(item.gameObject);
        }
        m_Items.Clear();
        
        foreach(var data in rewardData)
        {
            GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_ActRewardItem.gameObject);
            ActRewardItem item = obj.GetComponent<ActRewardItem>();
            item.Set(data);
            m_Items.Add(item);
        }
        updateState(activityRecMap);
    }
    
    private void updateState(SActivityRecData state)
    {
        this.m_State = state;
        foreach(var item in m_Items)
        {
            item.SetState(m_State);
        }
    }
    
    void onGetReward(int id)
    {
        // Passes the same stored record again, so each item refreshes its state from it.
        updateState(m_State);
    }
}
