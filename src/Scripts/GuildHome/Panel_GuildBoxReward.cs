/*
 * Pops up a guild box reward window that places each rewarded item in a holder slot, then centres
 * the grid and widens the background to fit the item count. Awake starts the opening scale tween.
 * Start wires the two buttons, and both close the dialog through the same tween. Callers pass the
 * rewards through Set, which hides every holder before InitInfo reactivates one holder per reward.
 * Rewards beyond the number of holders are skipped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Panel_GuildBoxReward : MonoBehaviour
{
    [SerializeField]
    private TweenScale m_Tween;
    [SerializeField]
    private NGUILabel m_BtnLabel;
    [SerializeField]
    private XUIButton m_RightBtn;
    [SerializeField]
    private XUIButton m_BGBackBtn;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private GameObject m_BgObj;

    [SerializeField]
    private List<BaseBagHolder> m_BaseBagHolder = new List<BaseBagHolder>();

    void Awake()
    {
        OpenScalePanel();
    }

    void Start()
    {
        Init();
    }

    void Init()
    {
        InitDelegate();
    }

    void InitInfo(VecItemInfoSimple reward)
    {
        // Counts only the rewards that got a holder, so it never exceeds m_BaseBagHolder.Count.
        // The layout steps below are driven by this count.
        int item2Num = 0;
        for (int i = 0; i < reward.Count; i++)
        {
            if (i < m_BaseBagHolder.Count)
            {
                m_BaseBagHolder[i].gameObject.SetActive(true);
                itemInfoSimple Item2Info = (itemInfoSimple)(reward[i]);
                var item = PlayerInfoDataTool.GetInfo(Item2Info.itemID, Item2Info.Count);
                m_BaseBagHolder[i].Set(item, true);
                m_Grid.Reposition();
                item2Num++;
            }
        }

        if (item2Num > 0)
        {
            // Shifts the grid left by half the span between its first and last cell. For example,
            // 3 items with cellWidth 100 move the grid to x = -100. If the cells run along x from
            // the grid origin, they then sit at -100, 0 and 100.
            m_Grid.gameObject.transform.localPosition = new Vector3(-((item2Num - 1) * m_Grid.cellWidth / 2), m_Grid.gameObject.transform.localPosition.y, m_Grid.gameObject.transform.localPosition.z);
        }

        // Only counts of four and five widen the background, to an x scale of 1.3 and 1.7. Any
        // other count leaves the scale as it was.
        if (item2Num == 4)
        {
            m_BgObj.gameObject.transform.localScale = new Vector3(1.3f, m_BgObj.gameObject.transform.localScale.y, m_BgObj.gameObject.transform.localScale.z);
        }

        if (item2Num == 5)
        {
            m_BgObj.gameObject.transform.localScale = new Vector3(1.7f, m_BgObj.gameObject.transform.localScale.y, m_BgObj.gameObject.transform.localScale.z);
        }
    }

    void InitDelegate()
    {
        m_RightBtn.AddClickDelegate(RightDelegate);
        m_BGBackBtn.AddClickDelegate(CloseDelegate);
    }

    void OnPopDelegate()
    {
        PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_Tween);
    }

    void OpenScalePanel()
    {
        m_Tween.enabled = true;
        m_Tween.onFinished += onFinished;
    }

    void onFinished(NGUITweener _Tween)
    {
        // Sets the panel's scale to exactly one once the opening tween finishes.
        _Tween.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
    }
    
    void CloseDelegate(GameObject _Obj)
    {
        OnPopDelegate();
    }

    void RightDelegate(GameObject _Obj)
    {
        OnPopDelegate();
    }

    public void Set(VecItemInfoSimple reward)
    {
        // Every holder is hidden first, so slots left over from a longer earlier reward list do
        // not stay visible.
        for (int i = 0; i < m_BaseBagHolder.Count; i++)
        {
            m_BaseBagHolder[i].gameObject.SetActive(false);
        }
        InitInfo(reward);
    }

}
