/*
 * Reveals sweep rewards one row at a time. Awake starts the open scale tween. Set stores the map
 * ID and starts a coroutine that hides every prebuilt row. The coroutine then fills and shows the
 * rows in order, repositioning the grid and springing the drag panel as the list grows, with
 * CameraTool locked until it ends. SetFlag has to be called before the reveal finishes for the
 * level-up dialog to appear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_SweepMatchEnd : MonoBehaviour
{


    [SerializeField]
    private TweenScale m_TweenPanel;

    [SerializeField]
    private List<SweepMapRewardItem> m_SweepList;

    [SerializeField]
    private XUIButton m_BGCloseBtn;

    [SerializeField]
    private XUIButton m_CloseBtn;

    [SerializeField]
    private NGUIGrid m_Grid;

    [SerializeField]
    private NGUIDraggablePanel m_DragPanel;

    private int m_MapID;
    private bool m_LevelUp;

    private void Awake()
    {
        OpenScalePanel();
    }

    private void Start()
    {
        InputManager.Instance.Register(PopCloseDelegate);

        Init();
    }

    private void OnDestroy()
    {
        // Removes the same delegate Start registered, so the input manager stops calling this
        // panel after it is destroyed.
        InputManager.Instance.UnRegister(PopCloseDelegate);
    }

    private void Init()
    {
        InitDelegate();
    }

    private void InitDelegate()
    {
        m_BGCloseBtn.AddClickDelegate(CloseDelegate);
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    private void OpenScalePanel()
    {
        m_TweenPanel.enabled = true;
        m_TweenPanel.onFinished += onFinished;
    }

    private void onFinished(NGUITweener _Tween)
    {
        // Forces the scale to exactly 1 once the open tween finishes.
        _Tween.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }

    private void CreateItem(vectorSweepReward RewardList, vectorSweepReward SpecRewardList)
    {
        StartCoroutine(PlayAnimationCreateItem(RewardList, SpecRewardList));
    }

    public IEnumerator PlayAnimationCreateItem(vectorSweepReward RewardList, vectorSweepReward SpecRewardList)
    {
        CameraTool.Lock(true);

        // All rows start hidden, so only rows that receive a reward entry become visible.
        for (int i = 0; i < m_SweepList.Count; i++)
        {
            m_SweepList[i].gameObject.SetActive(false);
        }

        yield return new WaitForSeconds(0.3f);
        yield return null;

        GameObject Pre = null;
        for (int i = 0, imax = RewardList.Count; i < imax; i++)
        {
            vectorRewardItems _RewardList = RewardList[i];
            vectorRewardItems _SpecRewardList = SpecRewardList[i];

            m_SweepList[i].gameObject.SetActive(true);
            // Rows receive a 1-based number, i + 1.
            m_SweepList[i].Set(_RewardList, _SpecRewardList, m_MapID, i + 1);

            yield return null;
            yield return null;

            // The grid is repositioned after each row appears, so the new row's position is known
            // before the scroll below reads it.
            m_Grid.Reposition();
            yield return new WaitForSeconds(0.25f);

            // Pre is set at i = 2, the third row, and never changes after that; from i = 3 on,
            // each step springs the panel toward the third row's position minus the new row's
            // position, for example row 3 minus row 4 at i = 3.
            if (i >= 3 && Pre != null)
            {
                Vector3 PreTran = Pre.transform.localPosition;
                Vector3 NextTran = m_SweepList[i].gameObject.transform.localPosition;

                SpringPanel.Begin(m_DragPanel.gameObject, PreTran - NextTran, 13.0f);
            }

            if (i >= 2 && Pre == null)
            {
                Pre = m_SweepList[i].gameObject;
            }
        }

        // A final reposition lays out the grid after the last row is shown.
        m_Grid.Reposition();

        if (m_LevelUp)
        {
            PanelManagerCtrl.ShowDialog("LevelUp_Dlg");
        }

        CameraTool.Lock(false);
    }

    private void CloseDelegate(GameObject _Obj)
    {
        // Both close buttons and the registered back input end in PopCloseDelegate.
        PopCloseDelegate();
    }

    private void PopCloseDelegate()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    public void Set(vectorSweepReward RewardList, vectorSweepReward SpecRewardList, int MapID)
    {
        m_MapID = MapID;

        CreateItem(RewardList, SpecRewardList);
    }

    public void SetFlag(bool _Flag)
    {
        m_LevelUp = _Flag;
    }
}
