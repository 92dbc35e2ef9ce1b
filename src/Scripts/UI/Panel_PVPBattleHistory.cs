/*
 * Lists the player's PvP battle reports. On Start it registers the back input and binds the back
 * button. InitList merges the attack and defence reports held by PlayerInfomation into one list
 * sorted newest fighttime first, and adds one BattleInfoItem prefab per report under the grid. A
 * read request is then sent per report, with true for attack reports and false for defence
 * reports. ReportSort supplies the descending order.
 */
using UnityEngine;
using System.Collections;

public class Panel_PVPBattleHistory : MonoBehaviour {

    [SerializeField]
    private TweenScale m_TweenPanel;

    [SerializeField]
    private XUIButton m_BackBtn;

    [SerializeField]
    private NGUIGrid m_Grid;

    [SerializeField]
    private int m_MaxNum;

    [SerializeField]
    private GameObject m_BattleInfoPrefab;

	// Use this for initialization
	void Start () {
        InputManager.Instance.Register(IBackBtnDelegate);
        Init();
	}
	
	void OnDestroy () {
        InputManager.Instance.UnRegister(IBackBtnDelegate);
	}

    void Init()
    {
        m_BackBtn.AddClickDelegate(BackBtnDelegate);
        // The list is built from the report dictionaries before the read requests go out.
        InitList();
        SendReadBattleReport();
    }

    void BackBtnDelegate(GameObject tobj)
    {
        IBackBtnDelegate();
    }

    void IBackBtnDelegate()
    {
        // Closes through the tween on m_TweenPanel rather than destroying at once.
        PanelManagerCtrl.DestroyTweenDialog("BattleHistory_Dlg", m_TweenPanel);
    }
	
    void SendReadBattleReport()
    {
		System.Collections.Generic.Dictionary<long , SBattlefieldReport> attackReport = PlayerInfomation.Instance.AttackReport;
		System.Collections.Generic.Dictionary<long , SBattlefieldReport> defenceReport = PlayerInfomation.Instance.DefenceReport;
		
		//进攻记录
		foreach (System.Collections.Generic.KeyValuePair<long , SBattlefieldReport> pair in attackReport)
		{
			// One message per report; the boolean marks it as an attack report.
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ReadBattlefieldReport(pair.Value.id, true));
		}

		//防卫记录
		foreach (System.Collections.Generic.KeyValuePair<long , SBattlefieldReport> pair in defenceReport)
		{
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ReadBattlefieldReport(pair.Value.id, false));
		}
    }

    void InitList()
    {
		System.Collections.Generic.List<SBattlefieldReport> tReportList = new System.Collections.Generic.List<SBattlefieldReport>();
		
		System.Collections.Generic.Dictionary<long , SBattlefieldReport> attackReport = PlayerInfomation.Instance.AttackReport;
		System.Collections.Generic.Dictionary<long , SBattlefieldReport> defenceReport = PlayerInfomation.Instance.DefenceReport;
		
		//进攻记录
		foreach (System.Collections.Generic.KeyValuePair<long , SBattlefieldReport> pair in attackReport)
		{
			tReportList.Add(pair.Value);
		}

		//防卫记录
		foreach (System.Collections.Generic.KeyValuePair<long , SBattlefieldReport> pair in defenceReport)
		{
			tReportList.Add(pair.Value);
		}

		ReportSort tSort = new ReportSort();
		// Sorted descending by fighttime, so the latest battle is first whatever its origin.
		tReportList.Sort(tSort);

        int len = tReportList.Count;
        for (int i = 0; i < len; i++)
        {
			GameObject itemObj = NGUITools.AddChild(m_Grid.gameObject, m_BattleInfoPrefab);
			// Children are named by their sorted index: "0", "1", and so on.
			itemObj.name = i + string.Empty;
			itemObj.GetComponent<BattleInfoItem>().Set(tReportList[i]);
        }
        // Laid out once after every item is added.
        m_Grid.Reposition();
    }
}

/// <summary>
/// Orders reports by fighttime, latest first. Compare returns 1 when the first is earlier, e.g.
/// times 100 and 200 give 1, so 200 sorts ahead. Equal times give 0, and List.Sort does not keep
/// the order of such ties.
/// </summary>
public class ReportSort : System.Collections.Generic.IComparer<SBattlefieldReport>
{
	 int System.Collections.Generic.IComparer<SBattlefieldReport>.Compare(SBattlefieldReport pre, SBattlefieldReport b)
	 {
		if(pre.fighttime < b.fighttime)
		{
			return 1;
		}else if(pre.fighttime == b.fighttime)
		{
			return 0;
		}else if(pre.fighttime > b.fighttime)
		{
			return -1;
		}
		return 0;
	 }
}
