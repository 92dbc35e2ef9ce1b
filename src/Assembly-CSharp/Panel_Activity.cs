/*
 * Drives a panel of activity buttons and activity pages. On Start it subscribes to activity-data
 * and reward events on MenuObject, hides every page and sends a request for activity data. When
 * the data arrives, the three maps are kept in fields and a coroutine adds one button per control
 * entry, with the first one checked. Clicking a button hides the current page, then fills and
 * shows the page indexed by that activity's uiType. A reward event records that reward as received
 * in the record map and refreshes every button's notify badge.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Panel_Activity : MonoBehaviour {

    [SerializeField]
    private XUIButton m_CloseBtn;

    [SerializeField]
    private NGUIDraggablePanel m_Panel;

    [SerializeField]
    private NGUIGrid m_Grid;

    [SerializeField]
    private ActivityBtnItem m_ActivityBtnItem;

    /// <summary>
    /// Index into m_ActivityList of the page now shown; it starts at 0, so the first click hides
    /// page 0 before showing the chosen one.
    /// </summary>
    private int currentType = 0;

    private MapActivityControlData m_ControlData;
    private MapActivityRewardData m_RewardMap;
    private ActivityRecMap m_ActivityRecMap;

    [SerializeField]
    protected List<ActivityInfoBase> m_ActivityList = new List<ActivityInfoBase>();

    /// <summary>
    /// Buttons in creation order; its count decides which button starts checked, and onGetReward
    /// walks it to refresh badges.
    /// </summary>
    private List<ActivityBtnItem> m_ActivityBtnList = new List<ActivityBtnItem>();
	


	void Start ()
    {
        if (Panel_Top.Instance != null)
        {
            Panel_Top.Instance.OnNewPanelShowBgInit();
        }
        
        // These subscriptions are removed in OnDestroy, so the singleton stops calling into this
        // panel once it is destroyed.
        MenuObject.Instance.onGetActivityData += OnGetActivityData;
        MenuObject.Instance.onGetActivityReward += onGetReward;

        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
        // Every page starts hidden until a button click shows one.
        HideActivityPanel();

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetActivityDataReq());
    }
	
	// Update is called once per frame
    void Update()
    {
        
    }

    void OnDestroy()
    {
        MenuObject.Instance.onGetActivityData -= OnGetActivityData;
        MenuObject.Instance.onGetActivityReward -= onGetReward;
    }

    private void OnGetActivityData(MapActivityControlData controlData, MapActivityRewardData rewardMap, ActivityRecMap activityRecMap)
    {
        m_ControlData = controlData;
        m_RewardMap = rewardMap;
        m_ActivityRecMap = activityRecMap;

        // The maps are stored before the coroutine starts because CheckNotify, called for each new
        // button, reads all three fields.
        StartCoroutine(InitActivityBtn(controlData));
    }

    private IEnumerator InitActivityBtn(MapActivityControlData controlData)
    {
        foreach (var data in controlData)
        {
            GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_ActivityBtnItem.gameObject);

            ActivityBtnItem item = obj.GetComponent<ActivityBtnItem>();
            item.Set(data.Value.type, data.Value.uiIcon, data.Value.title);
            item.ShowNotify(CheckNotify(data.Value.type));
            item.onClickBtn = OnClickBtn;

            NGUICheckbox check_Box = obj.GetComponent<NGUICheckbox>();
            check_Box.radioButtonRoot = m_Grid.transform;

            // Only the first button added, while the list is still empty, starts checked and
            // selected; setting radioButtonRoot to the grid groups the checkboxes as one radio
            // set.
            if(m_ActivityBtnList.Count == 0)
            {
                check_Box.isChecked = true;
                item.Select();
            }
            else
            {
                check_Box.isChecked = false;
            }

            m_ActivityBtnList.Add(item);

            // Repositioning after each add lays the buttons out one by one as the coroutine runs.
            m_Grid.Reposition();

            // Each button waits one frame plus 0.01 seconds, which spreads creation over several
            // frames.
            yield return null;

            yield return new WaitForSeconds(0.01f);

        }

        // The scroll position is reset only once all buttons exist.
        m_Panel.ResetPosition();
    }

    private void onGetReward(int id)
    {
        // Finds the first reward entry whose activityID matches id and puts an empty record under
        // that id in its type's reward map; CheckNotify then treats that reward as received.
        foreach (var kv in m_RewardMap)
        {
            if (kv.Value.activityID == id)
            {
                 m_ActivityRecMap[kv.Value.type.Get()].rewardMap[id] = new SActivityRewardRec();

                break;
            }
        }

        // Every badge is recomputed, not just the one for the rewarded type.
        for (int i = 0; i < m_ActivityBtnList.Count; ++i)
        {
            m_ActivityBtnList[i].ShowNotify(CheckNotify(m_ActivityBtnList[i].m_Type));
        }
    }

    /// <summary>
    /// True when the type has control data and a record, and some reward of that type needs a num
    /// at or below the recorded num and has no entry in the record's rewardMap. Example: recorded
    /// num 5 and rewards needing 3 and 8; if the 3 is unclaimed the result is true, and once it is
    /// claimed the result is false.
    /// </summary>
    public bool CheckNotify(EActivityRecType type)
    {
        if (!m_ControlData.ContainsKey(type))
        {
            return false;
        }

        if (!m_ActivityRecMap.ContainsKey(type.Get()))
        {
            return false;
        }

        foreach (var kv in m_RewardMap)
        {
            if (kv.Value.type.Get() == type.Get()
                && kv.Value.num <= m_ActivityRecMap[type.Get()].num
                && !m_ActivityRecMap[type.Get()].rewardMap.ContainsKey(kv.Value.activityID))
            {
                return true;
            }
        }

        return false;
    }

    private void OnClickBtn(EActivityRecType type)
    {
        // currentType still holds the previously shown page index here.
        m_ActivityList[currentType].gameObject.SetActive(false);

        SActivityControlData _data = null;

        foreach (var kv in m_ControlData)
        {
            if (kv.Value.type == type)
            {
                _data = kv.Value;

                break;
            }
        }

        // uiType picks which page in m_ActivityList shows this activity type.
        currentType = _data.uiType;

        SActivityRecData data = null;

        // When the type has no record, a new record with an empty reward map is passed, so the
        // page still gets a rewardMap to read.
        if (m_ActivityRecMap.ContainsKey(type.Get()))
        {
            data = m_ActivityRecMap[type.Get()];
        }
        else
        {
            data = new SActivityRecData();

            data.rewardMap = new ActivityRewardRecMap();
        }

        m_ActivityList[currentType].Set(_data, m_RewardMap, data);
        m_ActivityList[currentType].Show();
    }

    private void HideActivityPanel()
    {
        for (int i = 0; i < m_ActivityList.Count; i++)
        {
            NGUITools.SetActive(m_ActivityList[i].gameObject, false);
        }
    }

   

    private void CloseBtnDelegate(UnityEngine.GameObject go)
    {
        PanelManagerCtrl.MoveBack();
    }
}
