/*
 * Shows one row of a daily-mission list: name, progress, rewards, action buttons and, for hope
 * tracks, a countdown. Set looks up the mission's DayMissionData and then runs Init, which fills
 * every part from the same track info. Reward slots are filled one frame later by a coroutine.
 * Update recomputes the countdown each frame only for MONTHCARD_HOPE tracks, using Count and
 * append as hours of the day. The Go button opens the screen for the track type, and Receive sends
 * a commit request. TestPosition shows or hides the highlight effect by position, but only for
 * claimable rows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MissionItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_MissionName;
    [SerializeField]
    private XUIButton m_Go;

    [SerializeField]
    private XUIButton m_Receive;
    [SerializeField]
    private GameObject m_Vfx;
    [SerializeField]
    private NGUILabel m_notTime;

    [SerializeField]
    private NGUILabel m_ProgressLab;               

    [SerializeField]
    private NGUIGrid m_Grid;

    /// <summary>
    /// Parallel to m_bagItem and m_bagItemNum by slot index: 0 coin, 1 gold, 2 exp, 3 hope, 4 sweep
    /// ticket, 5 item from itemMap.
    /// </summary>
    [SerializeField]
    private List<GameObject> m_ObjList = new List<GameObject>();
    [SerializeField]
    private List<BaseBagItem> m_bagItem = new List<BaseBagItem>();
    [SerializeField]
    private List<NGUILabel> m_bagItemNum = new List<NGUILabel>();


    [SerializeField]
    private NGUILabel m_StartTime;

    [SerializeField]
    private NGUITexture m_SweepTicket;

    [SerializeField]
    private GameObject m_SweepObj;
    [SerializeField]
    private NGUILabel m_Time;

    private SDailyMissionTrackInfo m_SDailyMissionTrackInfo;
    private DayMissionData m_DayMissionData;
    /// <summary>
    /// Number of reward slots made visible in the current CreateReward pass.
    /// </summary>
    private int tCount;
    /// <summary>
    /// True only after UpdateState sees state 4; TestPosition does nothing while it is false.
    /// </summary>
    private bool m_IsReward = false;

    void Start()
    {
        // Handlers are attached in Start, so clicks only reach them once the component has
        // started.
        m_Go.AddClickDelegate(GoDelegate);
        m_Receive.AddClickDelegate(ReceiveDelegate);
    }

    void Update()
    {
        // For hope tracks, Count and append act as the start and end hour of a daily window rather
        // than as progress numbers.
        if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_MONTHCARD_HOPE)
        {
            DateTime tnow = SyncTime.GetSystemTime();
            if (m_SDailyMissionTrackInfo.state == 5)
            {
                TimeSpan tTime = SyncTime.GetHopeNextLeftTime(m_SDailyMissionTrackInfo.Count);
                // The hour part is passed as a string, so the 00 pattern does not pad it: 5h 3m 7s
                // shows as 5:03:07, and 26h 3m 7s shows as 26:03:07.
                m_StartTime.text = string.Format("{0:00}:{1:00}:{2:00}", (((int)tTime.TotalHours).ToString()), tTime.Minutes, tTime.Seconds);
            }
            else
            {
                // Example with Count 12 and append 14. At 13:20 the timer counts down to hour 14.
                // At 10:00 it counts down to hour 12. At 15:00 the else-if below asks
                // GetHopeNextLeftTime about hour 12.
                if (tnow.Hour >= m_SDailyMissionTrackInfo.Count && tnow.Hour < m_SDailyMissionTrackInfo.append)
                {
                    TimeSpan tTime = SyncTime.GetNowDayLeftTime(m_SDailyMissionTrackInfo.append);
                    m_StartTime.text = string.Format("{0:00}:{1:00}:{2:00}", (((int)tTime.TotalHours).ToString()), tTime.Minutes, tTime.Seconds);
                }
                else if (tnow.Hour < m_SDailyMissionTrackInfo.Count)
                {
                    TimeSpan tTime = SyncTime.GetNowDayLeftTime(m_SDailyMissionTrackInfo.Count);
                    m_StartTime.text = string.Format("{0:00}:{1:00}:{2:00}", (((int)tTime.TotalHours).ToString()), tTime.Minutes, tTime.Seconds);
                }
                else if (tnow.Hour >= m_SDailyMissionTrackInfo.append)
                {
                    TimeSpan tTime = SyncTime.GetHopeNextLeftTime(m_SDailyMissionTrackInfo.Count);//HopeLeftTime
                    m_StartTime.text = string.Format("{0:00}:{1:00}:{2:00}", (((int)tTime.TotalHours).ToString()), tTime.Minutes, tTime.Seconds);
                }
            }

        }
    }

    public void  Set(SDailyMissionTrackInfo info)
    {
        m_SDailyMissionTrackInfo = info;

        // If the id is missing, Init never runs and the row keeps whatever the prefab showed.
        if(DataManager.Instance.DayMissionData.ContainsKey(m_SDailyMissionTrackInfo.missionId))
        {
            m_DayMissionData = DataManager.Instance.DayMissionData[m_SDailyMissionTrackInfo.missionId];
            Init();
        }
        else
        {
            Debug.LogError("missionId is not exist");
        }
        
        
    }

    public SDailyMissionTrackInfo GetSDailyMissionTrackInfo()
    {
        return m_SDailyMissionTrackInfo;
    }

    void Init()
    {
        // Starts the reward coroutine, so rewards appear a frame after the name, progress, buttons
        // and time labels, which are set immediately below.
        InitReward();
        SetMissionName();
        UpdateStateNum();
        UpdateState();
        INitTime();
    }

    void INitTime()
    {
        if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_MONTHCARD_HOPE)
        {
            // Fills the localized text with the start and end hours, e.g. 12 and 14.
            m_Time.text = string.Format(StringLoc.Loc("tMissionHopeTime"), m_SDailyMissionTrackInfo.Count, m_SDailyMissionTrackInfo.append);
        }
        else
        {
            // Non-hope rows hide both time labels; Update never writes them for these track types.
            NGUITools.SetActive(m_Time.gameObject, false);
            NGUITools.SetActive(m_StartTime.gameObject, false);
        }
    }

    void InitReward()
    {
        StartCoroutine(CreateReward());
    }

    IEnumerator CreateReward()
    {
        // Waits one frame before touching the slots.
        yield return null;
       
        tCount = 0;
        // Hides slots before any are re-enabled, so a reused row shows only the current rewards.
        for (int i = 0, imax = m_bagItem.Count; i < imax; i++)
        {
            NGUITools.SetActive(m_ObjList[i].gameObject, false);
        }

        // coin
        if (m_SDailyMissionTrackInfo.coin != 0)
        {
            tCount++;
            NGUITools.SetActive(m_ObjList[0].gameObject, true);
            m_bagItem[0].Set(99999, 0);
            m_bagItemNum[0].text = string.Format("×"+"{0}", m_SDailyMissionTrackInfo.coin);
         
        }

        //gold
        if (m_SDailyMissionTrackInfo.gold != 0)
        {
            tCount++;
            NGUITools.SetActive(m_ObjList[1].gameObject, true);
            m_bagItem[1].Set(100000, 0);
            m_bagItemNum[1].text = string.Format("×" + "{0}", m_SDailyMissionTrackInfo.gold);
        }

        //exp
        if (m_SDailyMissionTrackInfo.exp != 0)
        {
            tCount++;
            NGUITools.SetActive(m_ObjList[2].gameObject, true);
            m_bagItem[2].Set(100008, 0);
            m_bagItemNum[2].text = string.Format("×" + "{0}", m_SDailyMissionTrackInfo.exp);
        }

        //hope
        if (m_SDailyMissionTrackInfo.hope != 0)
        {
            tCount++;
            NGUITools.SetActive(m_ObjList[3].gameObject, true);
            m_bagItem[3].Set(100007, 0);
            m_bagItemNum[3].text = string.Format("×" + "{0}", m_SDailyMissionTrackInfo.hope);
        }

        // Only this mission id shows the sweep-ticket slot. Its count comes from the VIP table row
        // for the player's current VIP level, and its icon is a loaded texture rather than a bag
        // item.
        if (m_SDailyMissionTrackInfo.missionId == 5024)
        {
            tCount++;
            NGUITools.SetActive(m_ObjList[4].gameObject, true);
            ResourceManager.LoadTexture(m_SweepTicket, "Sweepticket");
            int tNum = DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].SweepingTicket;
            m_bagItemNum[4].text = string.Format("×" + "{0}", tNum);
        }


        foreach (var data in m_SDailyMissionTrackInfo.itemMap)
        {
            // Item entries are used only while fewer than four slots are shown. With coin, gold,
            // exp and hope all nonzero, tCount is already 4 and no item appears.
            if (tCount >= 4)
            {
                break;
            }
            int tID = data.Key;
            int tNum = data.Value;
           
            if (tID != 0)
            {
                NGUITools.SetActive(m_ObjList[5].gameObject, true);
                m_bagItem[5].Set(tID, 0);
                m_bagItemNum[5].text = string.Format("×" + "{0}", tNum);
                tCount++;
            }
        }
        // Relays out the grid after slot visibility has changed.
        m_Grid.Reposition();
    }

    void SetMissionName()
    {
        string tName = PlayerInfoDataTool.GetMissionName(m_SDailyMissionTrackInfo);
        m_MissionName.text = string.Format("{0}", tName);
    }


    void UpdateStateNum()
    {
        // These track types have no counter, so the progress label is hidden; other types show
        // nowCount/Count, e.g. "2/5".
        if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_MONTHCARD_REWARD || m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_MONTHCARD_HOPE
            || m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_vip || m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_sendHope100)
        {
            NGUITools.SetActive(m_ProgressLab.gameObject, false);
        }
        else
        {
            m_ProgressLab.text = string.Format("{0}/{1}", m_SDailyMissionTrackInfo.nowCount, m_SDailyMissionTrackInfo.Count);
        }

        // A single-step mission that is done, such as "1/1", also hides its counter.
        if (m_SDailyMissionTrackInfo.Count == 1 && m_SDailyMissionTrackInfo.nowCount == m_SDailyMissionTrackInfo.Count)
        {
            NGUITools.SetActive(m_ProgressLab.gameObject, false);
        }
    }

    /// <summary>
    /// Chooses which buttons show from the server state value; states other than 3, 4 and 5 change
    /// nothing, and m_IsReward keeps its earlier value.
    /// </summary>
    void UpdateState()
    {
        if (m_SDailyMissionTrackInfo.state == 4)
        {
            m_IsReward = true;
            // Only these track types also enable the Receive button and turn on the effect; other
            // types just swap Go for Receive.
            if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_Special || m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_vip || m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_completeNMission)
            {
                NGUITools.SetActive(m_Go.gameObject, false);
                NGUITools.SetActive(m_Receive.gameObject, true);
                NGUITools.SetActive(m_notTime.gameObject, false);
                m_Receive.isEnabled = true;
                NGUITools.SetActive(m_Vfx, true);
            }
            else
            {
                NGUITools.SetActive(m_Go.gameObject, false);
                NGUITools.SetActive(m_Receive.gameObject, true);
                NGUITools.SetActive(m_notTime.gameObject, false);
            }

        }
        else if (m_SDailyMissionTrackInfo.state == 5)
        {
            m_IsReward = false;
            NGUITools.SetActive(m_Go.gameObject, false);
            NGUITools.SetActive(m_notTime.gameObject, false);
            NGUITools.SetActive(m_Receive.gameObject, false);
            NGUITools.SetActive(m_ProgressLab.gameObject, false);

            // In state 5 every button and the progress label are hidden and the name is greyed.
            m_MissionName.color = Color.grey;
           
        }
        else if (m_SDailyMissionTrackInfo.state == 3)//goto
        {
            m_IsReward = false;
            // These types show Receive in state 3 but disabled and without the effect. Hope tracks
            // show the m_notTime label instead. Any other type shows Go.
            if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_Special || m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_vip
                || m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_completeNMission || m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_MONTHCARD_REWARD)
            {
                NGUITools.SetActive(m_Go.gameObject, false);
                NGUITools.SetActive(m_Receive.gameObject, true);
                NGUITools.SetActive(m_notTime.gameObject, false);
                NGUITools.SetActive(m_Vfx, false);
                m_Receive.isEnabled = false;
                
            }
            else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_MONTHCARD_HOPE)
            {
                NGUITools.SetActive(m_Go.gameObject, false);
                NGUITools.SetActive(m_Receive.gameObject, false);
                NGUITools.SetActive(m_notTime.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(m_Go.gameObject, true);
                NGUITools.SetActive(m_Receive.gameObject, false);
                NGUITools.SetActive(m_notTime.gameObject, false);

            }
        }
    }

    /// <summary>
    /// Maps the track type to a destination screen. Most branches close DayMission_Dlg only after
    /// opening the target. When an unlock check fails, nothing happens and the dialog stays open,
    /// except for the friend-hope branch, which shows a lock message.
    /// </summary>
    void GoDelegate(GameObject tObj)
    {
        if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_PVE_Normal)
        {
            PanelManagerCtrl.BringIn("HomePve_Panel", SwitchType.None);
            PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
		}
		else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_PVE_Hard)
		{
			// Called before the PVE panel opens, unlike the normal PVE branch.
			MapTool.ResetGotoHard();
			PanelManagerCtrl.BringIn("HomePve_Panel", SwitchType.None);
            PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
		}
        else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_PVE_EXP)
        {
            // Both the system-id check and the feature check must pass; the same pair guards the
            // other dungeon-type branches.
            if ((PlayerInfoDataTool.CanOpenSystem(6) && PlayerInfoDataTool.OpenEvent()))
            {
                PanelManagerCtrl.BringIn("HomeDungeon_Panel", SwitchType.None);
                PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
            }
        }
        else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_PVE_Single)
        {
            if ((PlayerInfoDataTool.CanOpenSystem(6) && PlayerInfoDataTool.OpenEvent()))
            {
                PanelManagerCtrl.BringIn("HomeDungeon_Panel", SwitchType.None);
                PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
            }
        }
        else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_PVE_Money)
        {
            if ((PlayerInfoDataTool.CanOpenSystem(6) && PlayerInfoDataTool.OpenEvent()))
            {
                PanelManagerCtrl.BringIn("HomeDungeon_Panel", SwitchType.None);
                PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
            }
        }
        else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_RaidBoss)
        {
            if (PlayerInfoDataTool.CanOpenSystem(9) && PlayerInfoDataTool.OpenBoss())
            {
                PanelManagerCtrl.BringIn("BossInfo_Panel", SwitchType.None);
                PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
            }
        }
        else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_Random_Activity)
        {
            if ((PlayerInfoDataTool.CanOpenSystem(6) && PlayerInfoDataTool.OpenEvent()))
            {
                PanelManagerCtrl.BringIn("HomeDungeon_Panel", SwitchType.None);
                PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
            }
        }
        else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_SkillLevelUP || m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_Random_CardLevelup)
        {
            PanelManagerCtrl.BringIn("HomeRoleLobby_Panel", SwitchType.None);
            PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
        }
        else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_lottery)
        {
            PanelManagerCtrl.BringIn("LuckDraw_Panel", SwitchType.None);
            PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
        }
        else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_PVP)
        {
            if (PlayerInfoDataTool.CanOpenSystem(5) && PlayerInfoDataTool.OpenPVP())
            {
                PanelManagerCtrl.BringIn("PVPHome_Panel", SwitchType.None);
                PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
            }
        }
        else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_LOSTILAND_KILL_ENEMY)
        {
            if (PlayerInfoDataTool.CanOpenSystem(8) && PlayerInfoDataTool.OpenLostisLand())
            {
                // Closes the dialog before the scene load instead of bringing in a panel.
                PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
                UIManager.LoadScene("Menu_LostIsland");
            }
        }
        else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_sendFriendHope)
        {
            if (PlayerInfoDataTool.OpenGuild())
            {
                PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
                // Opens a different guild panel depending on whether the player has a clan.
                if (PlayerInfomation.Instance.Clan == null)
                    PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.None);
                else
                    PanelManagerCtrl.BringIn("GuildHome_Panel", SwitchType.None);
            }
            else
            {
                // The popup inserts the guild unlock level into the localized lock message.
                string tStr = string.Format(StringLoc.Loc("tTips_GuildIsLock"),GameEnum.OPEN_Guild_LEVEL);
                PanelManagerCtrl.ShowPopup(tStr, null);
            }
        }
        else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_TouchStone)
        {
            PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
            PanelManagerCtrl.ShowDialog("TouchStone_Dlg");
        }
        else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_Expedition)
        { 
            
        }
        else if (m_SDailyMissionTrackInfo.trackType == GameEnum.MissionTrackType_HOLE)
        {
            if (PlayerInfoDataTool.CanOpenSystem(1) && PlayerInfoDataTool.OpenMine())
            {
                PanelManagerCtrl.BringIn("Mine_Panel", SwitchType.None);
                PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
            }
        }
        else
        {
            // Any track type not matched above only gets this popup.
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tDontOpen"), null);
        }
    }

    void ReceiveDelegate(GameObject tObj)
    {

        // sendHope100 missions need a Facebook login before commit; all other types commit
        // directly.
        if (GameEnum.MissionTrackType_sendHope100 == m_SDailyMissionTrackInfo.trackType)
        {
            if (FB.IsLoggedIn)
            {
                CommitMissReq();
            }
            else
            {
                // Declining leaves the mission uncommitted; after a login through GotoFB, Receive
                // has to be pressed again.
                PanelManagerCtrl.ShowConfirm(StringLoc.Loc("tGoToFBBangding"), GotoFB);
            }
        }
        else
        {
            CommitMissReq();
        }

    }

    private static Facebook.FacebookDelegate hm;
    void GotoFB(PopupEndResult result)
    {
        // Acts only on OK and only when the Facebook SDK is initialized; this method never commits
        // the mission itself.
        if (result == PopupEndResult.OK)
        {
            if (FB.IsInitialized)
            {
                FB.Login("email,publish_actions", delegate(FBResult res)
                {
                    if (res.Error != null)
                    {
                        ChargeManager.Instance.InitPost();
                    }
                });


            }
        }
        else
        {

        }

    }

    void CommitMissReq()
    {
        // Shows the wait indicator before sending the commit request for this row's missionId.
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CommitMissionReq(m_SDailyMissionTrackInfo.missionId));
    }

    #region test
    public void TestPosition(Transform pTran, float pUp, float pDown)
    {
        // Rows that are not claimable are left unchanged.
        if (!m_IsReward)
        {
            return;
        }
        // Converts the effect's world position into pTran's local space, then compares its y with
        // the band. With pDown -200 and pUp 200, a y of 250 hides the effect and a y of 0 shows
        // it. The bounds are exclusive.
        Vector3 tPos = pTran.InverseTransformPoint(m_Vfx.transform.position);
        if (tPos.y > pDown && tPos.y < pUp)
        {
            NGUITools.SetActive(m_Vfx, true);
        }
        else
        {
            NGUITools.SetActive(m_Vfx, false);
        }
            
    }

    #endregion
}
