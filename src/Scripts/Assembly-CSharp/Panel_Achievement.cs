/*
 * Builds a scrollable grid of achievement rows and keeps a label showing how many achievements are
 * owned out of the total. Start subscribes to three MenuObject events and fills the grid through
 * Init, which also counts the total. InitInfo then counts owned entries and writes the label.
 * OnDestroy removes the same three subscriptions. When an achievement completes, a coroutine
 * slides its row out, re-sorts and re-lays the remaining rows, refreshes the label, and may then
 * open a card or shard dialog for the reward.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Panel_Achievement : MonoBehaviour 
{
    [SerializeField]
    private TweenScale m_TweenPanel;

    [SerializeField] 
    private GameObject m_AchievementPrefab;

    [SerializeField] 
    private NGUIGrid m_Grid;

    [SerializeField] 
    private NGUIPanel m_Panel;

    [SerializeField] 
    private NGUILabel m_ProgressLab;

    [SerializeField] 
    private XUIButton m_CloseBtn;

    [SerializeField]
    private Transform m_TransPosition;
    [SerializeField]
    private float m_TranUpY;
    [SerializeField]
    private float m_TranDownY;

    [SerializeField]
    NGUIScrollBar m_ScrollBar;
    
    /// <summary>
    /// Denominator of the progress label, incremented in Init for each achievement that passes the
    /// IsShow and CriteriaType filters.
    /// </summary>
    private int m_AllAchievementNum = 0;
    List<AchievementItem> m_AchievementList = new List<AchievementItem>();
    /// <summary>
    /// Class values that already have a row from the no-flag path in Init, so each such Class gets
    /// one row.
    /// </summary>
    List<int> m_ClassIdList = new List<int>();

	void Start () 
    {
        MenuObject.Instance.onUpdateCriteriaProgress += OnUpdateCriteriaProgress;
        MenuObject.Instance.onCompleteAchievement += OnCompleteAchievement;
        MenuObject.Instance.onUpdateCompleteAchievement += OnUpdateCompleteAchievement;
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
		Init();
        InitInfo();
        // On every scrollbar change, each row checks its position against m_TransPosition using
        // the up and down offsets.
        m_ScrollBar.onChange += onChange;
	}

    void OnDestroy()
    {
        MenuObject.Instance.onUpdateCriteriaProgress -= OnUpdateCriteriaProgress;
        MenuObject.Instance.onCompleteAchievement -= OnCompleteAchievement;
        MenuObject.Instance.onUpdateCompleteAchievement -= OnUpdateCompleteAchievement;

    }

    void onChange(NGUIScrollBar sb)
    {
       for (int i = 0; i < m_AchievementList.Count; i++)
       {
           m_AchievementList[i].TestPosition(m_TransPosition,m_TranUpY,m_TranDownY);
       }
    }

    private void OnUpdateCriteriaProgress(CriteriaProgress tCriteriaProgress)
    {
        for (int i = 0; i < m_AchievementList.Count; i++)
        {
            // Rows whose CriteriaEntry matches the progress ID are Set again with their own data
            // so they redraw.
            if (m_AchievementList[i].GetAchievementData().CriteriaEntry == tCriteriaProgress.ID)
            {
                AchievementData tData = m_AchievementList[i].GetAchievementData();
                m_AchievementList[i].Set(tData);
            }
        }
        InitInfo();
    }

    private void OnUpdateCompleteAchievement(int AchievementID, int RewardID)
    {
        InitInfo();
    }

    private void OnCompleteAchievement(int AchievementID, int RewardID)
    {
        StartCoroutine(OnPlayAnimation(AchievementID, RewardID));
    }

    IEnumerator OnPlayAnimation(int AchievementID, int RewardID)
    {
        // The camera stays locked through both tween phases and is released before any reward
        // dialog opens.
        CameraTool.Lock(true);
        for (int i = 0; i < m_AchievementList.Count; i++)
        {
            if (m_AchievementList[i].GetAchievementData().Id ==  AchievementID)
            {
                AchievementItem tItem = m_AchievementList[i];
                // The row slides to x = -1900 over 0.2 seconds, and the wait lets the slide finish
                // before the row is destroyed; the break means only the first matching row is
                // removed.
                TweenPosition.Begin(tItem.gameObject, 0.2f, new Vector3(-1900, tItem.gameObject.transform.localPosition.y, 0));
                yield return new WaitForSeconds(0.2f);
                // Detached from the grid so it is not among the grid's children while Destroy
                // takes effect at the end of the frame.
                tItem.gameObject.transform.parent = null;
                Destroy(tItem.gameObject);
                m_AchievementList.Remove(tItem);
                break;
            }
        }
        yield return null;
        // Zero-padded names sort in index order, for example Item0002 before Item0003 before
        // Item1000.
        m_AchievementList.Sort(SortByName);
        for (int i = 0; i < m_AchievementList.Count; i++)
        {
            // The target y is -i times the cell height, so with a cellHeight of 100 the third row
            // (i = 2) goes to y = -200.
            TweenPosition.Begin(m_AchievementList[i].gameObject, 0.2f, new Vector3(0, -i * m_Grid.cellHeight, 0));
        }
        yield return new WaitForSeconds(0.2f);
        InitInfo();
        CameraTool.Lock(false);
        yield return null;
        // A reward ID found in CardData opens the new-card dialog unless it is a fragment. Any
        // other reward ID opens the shard dialog only when CardTool.IsNewShard accepts it.
        if (DataManager.Instance.CardData.ContainsKey(RewardID))
        {
            CardInfo tInfo = new CardInfo(RewardID);
            if (!tInfo.IsFragment)
            {
                PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                Panel_NewCard panel = PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg");
                panel.Set(RewardID);
            }
        }
        else if (CardTool.IsNewShard(RewardID))
        {
            PanelManagerCtrl.ShowDialog("NewShard_Dlg");
            Panel_NewShard panel = PanelManagerCtrl.GetDialogComponent<Panel_NewShard>("NewShard_Dlg");
            panel.Set(RewardID);
        }
    }

    private int SortByName(AchievementItem a, AchievementItem b)
    {
        return string.Compare(a.name, b.name); 
    }

	private void Init()
	{
	    m_AchievementList.Clear();
        m_ClassIdList.Clear();
        // Two name ranges: rows for entries flagged false are numbered from 0 and rows from the
        // no-flag path from 1000, so after sorting by name the flagged-false rows come first.
        int index = 0;
        int tempIndex = 1000;
        foreach (var item in DataManager.Instance.AchivementData)
        {
            AchievementData tData = item.Value;
            if (tData.IsShow == 0)
                continue;
            // The same filter appears in InitInfo, so the owned count and the total are taken over
            // the same set.
            if (tData.CriteriaType == 34 || tData.CriteriaType == 35)
                continue;
            m_AllAchievementNum++;
            // An achievement with no flag entry gets a row only if its Class has none yet. One
            // flagged false always gets a row. One flagged true gets no row but still counts
            // toward the total.
            if (!PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(tData.Id))
            {
                if (!m_ClassIdList.Contains(tData.Class))
                {
                    CreateAchievementItem(tData, true, tempIndex);
                    tempIndex++;
                }
            }
            else if (!PlayerInfomation.Instance.AchievementRewardFlag[tData.Id])
            {
                CreateAchievementItem(tData,false, index);
                index++;
            }
        }
        m_Grid.Reposition();
	}

    private void InitInfo()
    {
        int OwnNum = 0;
        // OwnNum counts flag entries whose value is true after the same filters as Init; the
        // AchivementData lookup throws if a flagged ID is missing there.
        foreach (var item in PlayerInfomation.Instance.AchievementRewardFlag)
        {
            int ID = item.Key;
            AchievementData tData = DataManager.Instance.AchivementData[ID];
            if (tData.IsShow == 0)
                continue;
            if (tData.CriteriaType == 34 || tData.CriteriaType == 35)
                continue;
            if (item.Value)
            {
                OwnNum++;
            }
        }
        m_ProgressLab.text = string.Format(StringLoc.Loc("tAchievementProgress"), OwnNum, m_AllAchievementNum);
    }

    private void CreateAchievementItem(AchievementData _AchievementData, bool IsAddType, int idx)
    {
        GameObject tObj = Instantiate(m_AchievementPrefab) as GameObject;
        AchievementItem tItem = tObj.GetComponent<AchievementItem>();
        tObj.transform.parent = m_Grid.transform;
        tObj.transform.localPosition = Vector3.zero;
        tObj.transform.localScale = Vector3.one;
        tObj.transform.rotation = Quaternion.identity;
        // For example, idx 7 gives "Item0007" and idx 1001 gives "Item1001".
        tObj.name = string.Format("Item{0:0000}", idx);
        tItem.Set(_AchievementData);
        // The Class is recorded only for rows from the no-flag path, so flagged-false rows never
        // block a Class.
        if (!m_ClassIdList.Contains(_AchievementData.Class) && IsAddType)
        {
            m_ClassIdList.Add(_AchievementData.Class);
        }
        m_AchievementList.Add(tItem);
        // Any NGUIPanel on the new instance is removed.
        NGUIPanel tPanle = tObj.GetComponent<NGUIPanel>();
        if (tPanle != null)
        {
            Destroy(tPanle);
        }
    }

    private void CloseBtnDelegate(GameObject tObj)
    {
        // MenuObject is notified before the dialog is torn down with its tween.
        MenuObject.Instance.On_CloseNewShardDlg();
        PanelManagerCtrl.DestroyTweenDialog("Achievement_Dlg", m_TweenPanel);
    }
}
