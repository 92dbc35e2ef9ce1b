/*
 * Adapts the activity view to a monthly card offer. Start asks the server for month card data and
 * shows a wait indicator. onGetMonthCardData hides the indicator, fills four gift items for the
 * player's VIP level and applies the claim-state map. Claim and day-count events reapply that map,
 * and the handlers are attached in OnEnable and detached in OnDisable. The go button starts charge
 * 1026 instead of navigating.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ActivityInfo_Gift : ActivityInfoBase
{
    /// <summary>
    /// Claim-state map from the server; it stays null until month card data for the player's VIP
    /// level has arrived.
    /// </summary>
    mapIntInt m_State;
    
    
    /// <summary>
    /// Needs at least four entries, because onGetMonthCardData writes to indices 0 to 3.
    /// </summary>
    [SerializeField]private List<ActivityGiftItem> m_ItemList = new List<ActivityGiftItem>();
	// Use this for initialization
	protected override void Start () 
    {
        base.Start();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetFunctionMonthCardDataReq());
        PanelManagerCtrl.ShowWait();
	}
    
    void OnEnable()
    {
        MenuObject.Instance.onGetFunctionMonthCardData += onGetMonthCardData;
        MenuObject.Instance.onGetActivityReward += onGetReward;
        MenuObject.Instance.onUpdateMonthCardLeftDay += onMonthCardUpdate;
    }
    
    void OnDisable()
    {
        MenuObject.Instance.onGetFunctionMonthCardData -= onGetMonthCardData;
        MenuObject.Instance.onGetActivityReward -= onGetReward;
        MenuObject.Instance.onUpdateMonthCardLeftDay -= onMonthCardUpdate;
    }
    
    public override void Set(SActivityControlData cdata, MapActivityRewardData rewardMap, SActivityRecData activityRecMap)
    {
        base.Set(cdata, rewardMap, activityRecMap);
    }
    
    public override void Show()
    {
        base.Show();
        NGUITools.SetActive(m_Time.gameObject, false);
        // While the card still has days left, the buy button is hidden; at zero or below it is
        // shown.
        if (PlayerInfomation.Instance.FunctionMonthCardLeftDay > 0)
        {
            m_GoBtn.gameObject.SetActive(false);
            if(PlayerInfomation.Instance.FunctionMonthCardLeftDay > 1)
            { 
            }
            else
            {
                TimeSpan Time = SyncTime.GetLeftTime(PlayerInfomation.Instance.FunctionMonthCardLeftDay);
            }
        }
        else
        {
            m_GoBtn.gameObject.SetActive(true);
        }
    }
    
    private void updateState(mapIntInt state)
    {
        this.m_State = state;
        UnityEngine.MonoBehaviour.print("update state " + state.Count);
        foreach(var item in m_ItemList)
        {
            item.SetState(m_State);
        }
    }
    
    protected override void GoBtnDelegate(GameObject tObj)
    {
        ChargeManager.Instance.Charge(1026);
    }
    
    void onGetMonthCardData(MapVipFunctionMonthCard FunctionMonthcardDataMap, mapIntInt getRecMap)
    {
        PanelManagerCtrl.HideWait();
        // If the VIP level has no entry, the wait indicator still closes, but the items stay
        // unfilled and m_State is not set.
        if (FunctionMonthcardDataMap.ContainsKey(PlayerInfomation.Instance.VIPLevel))
        {
            SVipFunctionMonthCard _Monthcard = FunctionMonthcardDataMap[PlayerInfomation.Instance.VIPLevel];
            m_ItemList[0].Set(99999, _Monthcard.coin);
            m_ItemList[1].Set(100003, _Monthcard.lostIsland);
            m_ItemList[2].Set(100004, _Monthcard.pvp);
            m_ItemList[3].Set(100005, _Monthcard.raidBoss);
            
            updateState(getRecMap);
        }
    }
    
    void onGetReward(int id)
    {
        PanelManagerCtrl.HideWait();
        
        // Marks the claimed id as 1 and reapplies the map. This relies on m_State having been set
        // by onGetMonthCardData.
        m_State[id] = 1;
        updateState(m_State);
    }
    
    void onMonthCardUpdate()
    {
        // The day-count update can arrive before any month card data, so it is ignored while
        // m_State is null.
        if(m_State != null)
        {
            updateState(m_State);
        }
    }
}
