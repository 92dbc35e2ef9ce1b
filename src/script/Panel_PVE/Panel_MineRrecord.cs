/*
 * Shows a dialog listing the player's mine attack and defence battle reports, and closes it with
 * an optional scale tween. On start it registers the back-input handler, wires both close buttons,
 * builds one grid row per report merged from both dictionaries and sorted by descending id, then
 * sends a read request for each defence report. Closing either plays the tween backwards with the
 * camera locked and destroys the dialog when it finishes, or destroys the dialog at once when no
 * tween is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_MineRecord : MonoBehaviour
{
    [SerializeField]
    TweenScale m_TweenPanel;
    [SerializeField]
    XUIButton m_BgCloseBtn;
    [SerializeField]
    XUIButton m_CloseBtn;
    [SerializeField]
    NGUIGrid m_Grid;
    [SerializeField]
    RecordItem m_RecordItem;
  
	void Start () 
    {
        // Paired with the UnRegister in OnDestroy.
        InputManager.Instance.Register(DestroyBackPanel);

        m_BgCloseBtn.AddClickDelegate(CloseBtnDelegate);
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);

        InitHistroyList();
        SendReadBattleReport();
	}
	void Update () 
    {
		
	}

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(DestroyBackPanel);
    }

    void SendReadBattleReport()
    {
        Dictionary<long, SBattlefieldReport> MineDefenceReport = PlayerInfomation.Instance.MineDefenceReport;
        foreach (var item in MineDefenceReport)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ReadBattlefieldReport(item.Value.id, false));
        }
    }

    void InitHistroyList()
    {
        List<SBattlefieldReport> tList = new List<SBattlefieldReport>();
        Dictionary<long, SBattlefieldReport> MineAttackReport = PlayerInfomation.Instance.MineAttackReport;
        Dictionary<long, SBattlefieldReport> MineDefenceReport = PlayerInfomation.Instance.MineDefenceReport;
        foreach (var item in MineAttackReport)
        {
            tList.Add(item.Value);
        }
        foreach (var item in MineDefenceReport)
        {
            tList.Add(item.Value);
        }
        // Comparing data_1 to data_0 reverses the order, so ids 5, 9, 7 become 9, 7, 5, newest id
        // first.
        ReportSort pp = new ReportSort();
        tList.Sort(pp);
        int max = tList.Count;
        for(int i=0;i<max;i++)
        {
            GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_RecordItem.gameObject);
            // Rows are named by their sorted index: "0", "1", "2".
            tObj.name = (i) + string.Empty;
            // The flag is true for even indexes, so rows 0 and 2 get true and row 1 gets false.
            tObj.GetComponent<RecordItem>().Set((SBattlefieldReport)tList[i],i%2==0);
        }
        // Lays out the rows only once all of them have been added.
        m_Grid.Reposition();
    }
    public class ReportSort : IComparer<SBattlefieldReport>
    {
        public int Compare(SBattlefieldReport data_0, SBattlefieldReport data_1)
        {
            return data_1.id.CompareTo(data_0.id);
        }
    };
    void CloseBtnDelegate(GameObject tObj)
    {
        DestroyBackPanel();
    }
    void DestroyBackPanel()
    {
        if (m_TweenPanel != null)
        {
            CameraTool.Lock(true);
            m_TweenPanel.duration = 0.2f;
            m_TweenPanel.Play(false);
            m_TweenPanel.onFinished += TweenClosePanel;
        }
        else
        {
            PanelManagerCtrl.DestroyDialog(gameObject.name);
        }
    }
    void TweenClosePanel(NGUITweener _Tween)
    {
        // With the field cleared, a later DestroyBackPanel call destroys the dialog directly
        // instead of replaying the tween.
        m_TweenPanel = null;
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        CameraTool.Lock(false);
    }
}
