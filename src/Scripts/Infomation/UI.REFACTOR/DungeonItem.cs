/*
 * Shows one dungeon entry. Set stores the map id and fills the name and icon, and it turns the
 * countdown off when the map's TimeShow setting is 0. Every frame, Update refreshes the countdown,
 * either to the map's end if it is open or to its start if it opens next. The Go button's
 * pre-responder shows lock tips for a locked map, and its click handler opens the detail dialog.
 */
using UnityEngine;

public class DungeonItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_GungeonTitle;

    [SerializeField]
    private NGUILabel m_LeftTime;

    [SerializeField]
    private XUIButton m_GoBtn;

    [SerializeField]
    private NGUITexture m_Icon;

    /// <summary>
    /// This is true when the countdown is turned off. It is only ever set to true, so a later Set
    /// with another map keeps it.
    /// </summary>
    private bool flag;

    /// <summary>
    /// 0 means no map is assigned, and both Update and GoDelegate return early in that case.
    /// </summary>
    private int m_MapID;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        if (m_MapID == 0)
        {
            return;
        }
        if (flag)
        {
            return;
        }
        InitInfoTime();
    }

    private void Init()
    {
        m_GoBtn.AddClickDelegate(GoDelegate);
        m_GoBtn.AddPreResponder(PreGoDelegate);
        
    }

    private void InitInfo()
    {
        m_GungeonTitle.text = MapTool.MapName(m_MapID);
        // A map with no switch entry keeps its countdown.
        if (DataManager.Instance.MapswitchData.ContainsKey(m_MapID) 
             && DataManager.Instance.MapswitchData[m_MapID].TimeShow == 0 )
        {
            flag = true;
        }
        InitInfoLoadIcon();
    }

    private void InitInfoLoadIcon()
    {
        ResourceManager.LoadTexture(m_Icon, MapTool.MapIconName(m_MapID),true);
    }

    private void InitInfoTime()
    {
        //CD可攻打时间：就是开启之后，如果副本已经开始，就显示距离结束倒计时：X天X时X分X秒 之类。如果尚未开启，则是距离开始倒计时
        if (PlayerInfomation.Instance.openMapIDs.ContainsKey(m_MapID))
        {
            System.TimeSpan tmpTs = SyncTime.GetLeftTime(PlayerInfomation.Instance.openMapIDs[m_MapID]);
            UpdateTime(tmpTs, false);
        }
        else if (PlayerInfomation.Instance.nextOpenMap.ContainsKey(m_MapID))
        {
            System.TimeSpan tmpTs = SyncTime.GetLeftTime(PlayerInfomation.Instance.nextOpenMap[m_MapID]);
            UpdateTime(tmpTs, true);
        }
        
    }

    /// <summary>
    /// The flag parameter hides the field of the same name. Here true means counting down to the
    /// start and false means counting down to the end.
    /// </summary>
    private void UpdateTime(System.TimeSpan tmpTs, bool flag)
    {
        if (m_LeftTime == null)
        {
            return;
        }
        // A zero or negative remaining time shows fixed localized start or end text instead of
        // numbers.
        if (tmpTs.TotalMilliseconds <= 0)
        {
            if (flag)
            {
                m_LeftTime.text = StringLoc.Loc("tTimeStart");
            }
            else
            {
                m_LeftTime.text = StringLoc.Loc("tTimeEnd");
            }
            
        }
        else
        {
            if (flag)
            {
                // Whole days come from TotalDays and the rest from the components, so 1 day 2h 3m
                // 4s passes 1, 2, 3 and 4.
                m_LeftTime.text = string.Format(StringLoc.Loc("UI_DungeonStartTime"), (int)tmpTs.TotalDays, tmpTs.Hours, tmpTs.Minutes, tmpTs.Seconds);
            }
            else
            {
                m_LeftTime.text = string.Format(StringLoc.Loc("UI_DungeonEndTime"), (int)tmpTs.TotalDays, tmpTs.Hours, tmpTs.Minutes, tmpTs.Seconds);
            }

        }
    }

    private void GoDelegate(GameObject _Obj)
    {
        if (m_MapID == 0)
        {
            return;
        }

        PanelManagerCtrl.ShowDialog("DungeonDetailInfo_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_Dungeon>("DungeonDetailInfo_Dlg").Set(m_MapID);
    }

    private void PreGoDelegate(GameObject _Obj)
    {
        XUIButton btn = _Obj.GetComponent<XUIButton>();

        if (!MapTool.IsUnlockMap(m_MapID))
        {
            // For a locked map this clears the button's pre-click validity and shows the lock
            // tips.
            btn.PreClickValid = false;
            MapTool.LockMapTips(m_MapID);
        }
    }
    public void Set(int _ID)
    {
        m_MapID = _ID;
        InitInfo();
    }

}
