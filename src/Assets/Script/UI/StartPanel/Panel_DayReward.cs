/*
 * Shows the daily sign-in reward calendar: how many days this month are already rewarded out of
 * the month's day count, and a grid of reward items built from the player's day reward map. When
 * the menu reports that a day's reward was collected, the items for that day and the next are
 * refreshed. The count is then recomputed and a new-card or new-shard dialog may open. On each
 * scrollbar change, every item tests its position against a reference transform and two Y limits.
 * Closing destroys the dialog and then notifies onBackDelegate.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ProtobufDLL.Core;

public class Panel_DayReward : MonoBehaviour
{
    //根对象
    [SerializeField]
    private TweenScale  m_TweenPanel;
    
    //当月签到信息
    [SerializeField]
    private NGUILabel   m_Checked;
    
    //每日签到规则
    [SerializeField]
    private XUIButton   m_RuleBtn;

    [SerializeField]
    private GameObject  m_Prefab;
    [SerializeField]
    private NGUIGrid    m_Grid;

    [SerializeField]
    private List<DayRewardContinueItem> m_DayRewardItem = new List<DayRewardContinueItem>();

    [SerializeField]
    private Transform   m_TransPosition;
    [SerializeField]
    private float       m_TranUpY;
    [SerializeField]
    private float       m_TranDownY;

    [SerializeField]
    private NGUIScrollBar   m_ScrollBar;

    [SerializeField]
    private XUIButton       m_CloseBtn;

    /// <summary>
    /// Number of days whose status is rewarded; InitInfoma recounts it from zero each time.
    /// </summary>
    private int     checkednum;

    public delegate void    OnBackDelegate();
    public event OnBackDelegate onBackDelegate;

    private SDayReward tSDayReward;

    /// <summary>
    /// Day count of the current month from the synced system time. It is computed in Start before
    /// Init because the count label and the item limit both use it.
    /// </summary>
    private int    monthDays;

    private void Start()
    {
        DateTime tDateTime = SyncTime.GetSystemTime();
        monthDays = DateTime.DaysInMonth(tDateTime.Year, tDateTime.Month);

        m_CloseBtn.AddClickDelegate(CloseDelegate);

        Init();

        MenuObject.Instance.onGetDayReward += onGetDayReward;
        m_ScrollBar.onChange += onChange;
    }

    private void OnDestroy()
    {
        MenuObject.Instance.onGetDayReward -= onGetDayReward;
    }

	private void Init()
	{
        InitInfoma();

        StartCoroutine(InitItem());
	}

    private IEnumerator InitItem()
    {
        // Waits two frames before creating the items.
        yield return null;
        yield return null;

        // Items are appended in map iteration order, one per reward entry, and onGetDayReward
        // later indexes this list by day.
        m_DayRewardItem.Clear();
        int idx = 0;
        foreach (KeyValuePair<int, mapIntInt> data in PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap)
        {
            int tDay = data.Key;
            mapIntInt tmapIntInt = data.Value;
            // Only the first monthDays map entries become items. For example, with 31 entries in a
            // 30-day month, the last entry is skipped.
            if(idx<monthDays)
            {
                // Each (reward ID, count) pair of a day is created as its own item.
                foreach(KeyValuePair<int, int> Daydata in tmapIntInt)
                {
                    int tId = Daydata.Key;
                    int tNum = Daydata.Value;

                    CreateDayRewardItem(tDay, tId, tNum);
                }
                idx++;
            }
        }
        m_Grid.Reposition();
    }

    private void InitInfoma()
    {
        checkednum = 0;
        // Counts statuses equal to DAILY_REWARD_STATUS_REWARDED. For example, 5 such statuses in a
        // 30-day month give the format arguments 5 and 30.
        for (int i = 0, imax = PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec.Count; i < imax; i++)
        {
            if ((int)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[i] == (int)EDayRewardCheckStatus.DAILY_REWARD_STATUS_REWARDED)
            {
                checkednum = checkednum + 1;
            }
        }
        m_Checked.text = string.Format(StringLoc.Loc("tCheckReward"), checkednum, monthDays);
    }
    
    /// <summary>
    /// DayId is treated as 1-based: day N updates item N-1, and the following day N+1 updates item
    /// N.
    /// </summary>
    private void onGetDayReward(int DayId)
    {
        int id = 0;
        foreach (KeyValuePair<int, int> Daydata in PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap[DayId])
        {
            int tId = Daydata.Key;
            // Keeps the last reward ID of the day; if the day has no entries it stays 0 and no
            // dialog opens.
            id = tId;
            int tNum = Daydata.Value;

            m_DayRewardItem[DayId - 1].Set(DayId,tId, tNum);
        }

        // The next day is refreshed only when the map has it, so collecting the last day does not
        // look up a missing key.
        if (PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap.ContainsKey(DayId + 1))
        {
            foreach (KeyValuePair<int, int> Daydata in PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap[DayId + 1])
            {
                int tId = Daydata.Key;
                int tNum = Daydata.Value;

                m_DayRewardItem[DayId].Set(DayId + 1, tId, tNum);
            }
        }

        InitInfoma();

        if (id != 0)
        {
            StartCoroutine(ShowNewCoroutine(id));
        }
    }

    /// <summary>
    /// Waits one frame, then chooses what to show. A card ID that is not a fragment opens the new
    /// card dialog, after closing any new shard dialog. A card fragment shows nothing. An ID
    /// accepted by IsNewShard opens the shard dialog. Anything else shows the object-not-exist
    /// error popup.
    /// </summary>
    private IEnumerator ShowNewCoroutine(int RewardId)
    {
        yield return null;

        if (DataManager.Instance.CardData.ContainsKey(RewardId))
        {
            CardInfo tInfo = new CardInfo(RewardId);
            if (!tInfo.IsFragment)
            {
                MenuObject.Instance.On_CloseNewShardDlg();
                PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                Panel_NewCard panel = PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg");
                panel.Set(RewardId);
            }
        }
        else if (CardTool.IsNewShard(RewardId))
        {
            PanelManagerCtrl.ShowDialog("NewShard_Dlg");
            Panel_NewShard panel = PanelManagerCtrl.GetDialogComponent<Panel_NewShard>("NewShard_Dlg");
            panel.Set(RewardId);
        }
        else
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ProtobufDLL.Core.EServerErrorType.GameObjectNotExist));
        }
    }

    private void CreateDayRewardItem(int sDay, int sID, int sNm)
    {
        GameObject gameObject = Instantiate(m_Prefab) as GameObject;
        gameObject.transform.parent = m_Grid.transform;
        // The day is zero-padded to two digits, e.g. day 5 gives Item05.
        gameObject.name = string.Format("Item{0:00}", sDay);
        gameObject.transform.localPosition = new Vector3(0, 0, 0);
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        gameObject.transform.localRotation = Quaternion.identity;

        DayRewardContinueItem tDayReward = gameObject.GetComponent<DayRewardContinueItem>();
        tDayReward.Set(sDay, sID, sNm);

        m_DayRewardItem.Add(tDayReward);

        // The copy's own NGUIPanel, if it has one, is removed after setup.
        NGUIPanel nPanel = gameObject.GetComponent<NGUIPanel>();
        if (nPanel != null)
        {
            Destroy(nPanel);
        }

        m_Grid.Reposition();
    }

    /// <summary>
    /// Runs on every scrollbar change, checking each item against the same reference transform and
    /// Y limits.
    /// </summary>
    private void onChange(NGUIScrollBar sb)
    {
        for (int i = 0; i < m_DayRewardItem.Count; i++)
        {
            m_DayRewardItem[i].TestPosition(m_TransPosition, m_TranUpY, m_TranDownY);
        }
    }

    private void CloseDelegate(GameObject tObj)
    {
        // Closes any new shard dialog first, then destroys this dialog, then notifies the
        // listener.
        MenuObject.Instance.On_CloseNewShardDlg();
        PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_TweenPanel);

        if(onBackDelegate!=null)
        {
            onBackDelegate();
        }
    }
}
