/*
 * Shows the guild's activity log as lists grouped by local calendar day, and pages through it with
 * server requests. Enabling the panel subscribes to the history and clan-quit events and asks for
 * a page keyed on time 0. The prev and next buttons ask again, keyed on the last or first entry
 * time of the page shown, with a five-second throttle between requests. Each non-empty reply
 * replaces the whole list: every entry becomes a localized sentence built from its JSON type and
 * fields, goes under a date title for its day, and the outer table is repositioned one frame
 * later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Panel_GuildHistory : MonoBehaviour
{
    [SerializeField] private XUIButton m_PrevBtn;
    [SerializeField] private XUIButton m_NextBtn;
    [SerializeField] private List<GameObject> m_TitleList = new List<GameObject>();
    [SerializeField] private GameObject m_ItemPrefab;
    [SerializeField] private List<NGUITable> m_GridList = new List<NGUITable>();
    [SerializeField] private List<NGUILabel> m_LabelList = new List<NGUILabel>();
    [SerializeField] private NGUIDraggablePanel m_Panel;
    [SerializeField] private NGUIPanel m_PanelPanel;
    [SerializeField] private NGUITable m_Table;

    /// <summary>
    /// Items built from the latest reply; each non-empty reply destroys and clears them before
    /// building new ones.
    /// </summary>
    private List<GuildInfoItem> m_Items = new List<GuildInfoItem>();
    /// <summary>
    /// Time of the first entry in the current page, sent by the next button. It is reset to 0 on
    /// enable and at each non-empty reply, then taken from the first entry, even one whose type is
    /// later skipped.
    /// </summary>
    private long m_FirstTime;
    /// <summary>
    /// Time of the last rendered entry in the current page, sent by the prev button. It is not
    /// reset on enable or per reply, so before any reply it is 0.
    /// </summary>
    private long m_LastTime;
    /// <summary>
    /// Minimum seconds between accepted page requests, checked against RequestLeaderClickTime,
    /// which holds the whole-second startup time of the last accepted request and starts at 0.
    /// </summary>
    private int RequestLeaderMaxIntevalTime = 5;
    private int RequestLeaderClickTime;
    
    
    private void Start()
    {
        m_PrevBtn.AddClickDelegate(prevDelegate);        
        m_NextBtn.AddClickDelegate(nextDelegate);

    }

    void OnEnable()
    {
        // Starting from 0 on every enable means the opening request never reuses a page edge left
        // over from an earlier visit.
        m_FirstTime = 0;
        // These subscriptions are removed in OnDisable, so replies only reach the panel while it
        // is enabled.
        MenuObject.Instance.onRequestClanHistory += onGetHistory;
        MenuObject.Instance.onClanQuit += On_ClanQuit;


        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
            ProtocolGame_SendRequest.GuildDynamicRequest(m_FirstTime, 2));
        // The wait shown here is closed by HideWait in onGetHistory or On_ClanQuit.
        PanelManagerCtrl.ShowWait();

    }

    void OnDisable()
    {
        MenuObject.Instance.onRequestClanHistory -= onGetHistory;
        MenuObject.Instance.onClanQuit -= On_ClanQuit;

    }

    void OnDestroy()
    {
    }

    private void prevDelegate(GameObject obj)
    {
        if (!CanRequest()) return;
        

        // Uses the same second argument as the opening request, keyed on the last entry's time.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
            ProtocolGame_SendRequest.GuildDynamicRequest(m_LastTime, 2));
        PanelManagerCtrl.ShowWait();
    }

    private void nextDelegate(GameObject obj)
    {
        if (!CanRequest()) return;
        

        // Keyed on the first entry's time, with 1 instead of 2 as the second argument.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
            ProtocolGame_SendRequest.GuildDynamicRequest(m_FirstTime, 1));
        PanelManagerCtrl.ShowWait();
    }

    bool CanRequest()
    {
        // Example: an accepted click at 12.7 s stores 12. A click at 16.9 s gives 4.9, which is at
        // most 5, so a popup is shown and no request is sent. A click at 17.5 s gives 5.5 and is
        // accepted. Because it starts at 0, any click in the first five seconds after startup is
        // refused.
        if (Time.realtimeSinceStartup - RequestLeaderClickTime <= RequestLeaderMaxIntevalTime)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("oftenRequestLeader"),null);
            return false;
        }
        // Truncating to whole seconds can shorten the real gap. An accepted click at 12.9 s stores
        // 12, so a click at 17.1 s passes after only 4.2 s.
        RequestLeaderClickTime = (int)(Time.realtimeSinceStartup);
        return true;
      
    }
    private void onGetHistory(vectorGuildDynamicInfos infos)
    {
        // The wait is hidden before the empty check. An empty reply ends the wait but leaves the
        // current list and both page edges as they were.
        PanelManagerCtrl.HideWait();
        
        if (infos.Count == 0)
            return;
        foreach (var m_item in m_Items)
        {
            // Destroy only takes effect at the end of the frame. Detaching first keeps the old
            // items out of the grids that are repositioned later in this same call.
            m_item.transform.parent = null;
            Destroy(m_item.gameObject);
        }
        m_Items.Clear();
        // All date titles are hidden; only the days present in this reply switch theirs back on.
        for (int i = 0; i < m_TitleList.Count; ++i)
        {
            m_TitleList[i].gameObject.SetActive(false);
        }
        m_FirstTime = 0;
        
        // lastTime is the time of the previous rendered entry, and 0 before the first. table
        // indexes the title, grid and label lists for the current day. count numbers the rendered
        // items.
        long lastTime = 0;
        int table = 0;
        
        int count = 0;

        foreach (var info in infos)
        {
            var result = JSONConvert.DeserializeObject(info.JsonData);

         
            if (m_FirstTime == 0)
            {
                m_FirstTime = info.Time;
            }

            // The type field must hold an integer; int.Parse throws on anything else.
            int type = int.Parse(result["type"].ToString());

            var logString = new StringBuilder();

            // Each known type picks a localized format string and fills it with JSON fields. Ids
            // are turned into names through GetMapName, GetBossName, GetItemName and GetJobName.
            switch (type)
            {
                case 0:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_Join"), result["who"]);
                    break;
                case 1:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_Exit"), result["who"]);
                    break;
                case 2:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_Fire"), result["who"], result["object"]);
                    break;
                case 3:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_JobChange"), result["who"], result["object"],GetJobName(result,"jobIndex"));
                    break;
                case 4:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_ResetPve"), result["who"], GetMapName(result, "mapId"));
                    break;
                case 5:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_CompletePve"), GetMapName(result, "mapId"));
                    break;
                case 6:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_OpenBoss"), GetBossName(result, "bossId"), result["who"]);
                    break;
                case 7:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_KillBoss"), GetBossName(result, "bossId"), result["getGuild"]);
                    break;
                case 8:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_AuctionGetItem"), result["who"], GetItemName(result, "itemId"), result["cost"]);
                    break;

                case 9:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_DonationItem"), result["who"], result["count"], GetItemName(result, "itemId"), result["getSelf"],result["getGuild"]);
                    break;
                case 10:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_DonationMoney"), result["who"], result["money"], result["getSelf"],result["getGuild"]); 
                    break;
                     
                case 11:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_DonationGold"), result["who"], result["gold"], result["getSelf"],result["getGuild"]);
                    break;
                    
                case 12:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_GuildLevelUp"), result["who"], result["level"]);
                    break;
                    
                case 13:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_LeaderTransfe"), result["who"], result["object"]);
                    break;
                    
                case 14:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_ResetGuildBoss"), GetBossName(result, "bossId"), result["who"]);
                    break;
                    
                case 15:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_dailymission3"), result["who"], result["getGuild"]);
                    break;
                   
                case 16:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_raidboss_1"), result["who"], result["rank"], GetBossName(result, "bossId"), result["getGuild"]);
                    break;
                    
                case 17:
                    logString.AppendFormat(StringLoc.Loc("eGuildDynamic_CreateItem") ,result["who"],GetItemName(result,"itemId"),GetItemName(result,"p1"), result["c1"],GetItemName(result, "p2"), result["c2"] , GetItemName(result, "p3"), result["c3"]);
                    break; 
                default:
                    // An unknown type skips the rest of the loop, so it adds no item, changes
                    // neither lastTime nor count, and opens no day.
                    continue;

            }
                
            

            // Example: entries at 23:50 and 00:10 local time on consecutive days differ in Day, so
            // the finished day's grid is repositioned and table becomes 1. Every change of day
            // takes the next index, so the three lists need at least as many entries as day
            // changes in one reply, and a day that reappears after another day gets a new index.
            if (lastTime != 0)
            {
                // info.Time is read as seconds since the Unix epoch: the epoch is moved to local
                // time, then the seconds are added.
                DateTime time = TimeZone.CurrentTimeZone.ToLocalTime(
                    new DateTime(1970, 1, 1)).AddSeconds(info.Time);

                DateTime lastTimeTime = TimeZone.CurrentTimeZone.ToLocalTime(
                    new DateTime(1970, 1, 1)).AddSeconds(lastTime);

                if (time.Year == lastTimeTime.Year &&
                    time.Month == lastTimeTime.Month &&
                    time.Day == lastTimeTime.Day)
                {
                }
                else
                {
                    m_GridList[table].Reposition();
                    table += 1;
                }
            }

            DateTime nowTime = TimeZone.CurrentTimeZone.ToLocalTime(
                new DateTime(1970, 1, 1)).AddSeconds(info.Time);

            lastTime = info.Time;

            // The title is reactivated for every entry, but only the first entry of each day
            // actually changes its state.
            m_TitleList[table].gameObject.SetActive(true);

            // Month, day, year. Month 3 and day 7 give "03/07/" followed by the full four-digit
            // year, because the 00 format pads but never cuts digits.
            m_LabelList[table].text = string.Format("{0:00}/{1:00}/{2:00}",
                nowTime.Month, nowTime.Day,nowTime.Year);


            GameObject obj = Instantiate(m_ItemPrefab) as GameObject;
            var item_script = obj.GetComponent<GuildInfoItem>();

            obj.transform.parent = m_GridList[table].transform;
            obj.transform.localScale = Vector3.one;
            // Reset after parenting so the item keeps the prefab's unit scale and the grid's
            // Reposition sets its place.
            obj.transform.localPosition = Vector3.zero;

            // Zero-padding to three digits makes names such as Item002 and Item010 compare in
            // order.
            obj.name = string.Format("Item{0:000}", count);

            obj.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;

            item_script.Set(logString.ToString(), info.Time);

            m_Items.Add(item_script);
            // count equals the index of the item just added, because count grows only for items
            // added to m_Items. The NGUIPanel component the prefab carries is removed from each
            // instance.
            Destroy(m_Items[count].GetComponent<NGUIPanel>());
            
            count += 1;
            m_LastTime = info.Time;
        }

        // The last day's grid is never reached by the day-change branch, so it is repositioned
        // here.
        m_GridList[table].Reposition();

        StartCoroutine(ResetCoroutine());

    }

    IEnumerator ResetCoroutine()
    {

        // The outer table is repositioned one frame later, after the per-day grids above have been
        // laid out.
        yield return null;
        
        m_Table.Reposition();
    }


    /// <summary>
    /// Returns the key name itself, for example "mapId", when the field is missing or the id is not
    /// in LevelData. Each lookup is logged through Log_Error with the id.
    /// </summary>
    string GetMapName(JSONObject result ,string _PIndex )
    {

        string returnString = _PIndex;

        if(result.ContainsKey(_PIndex))
        {
            int i = int.Parse(result[_PIndex].ToString());

            LogManager.Log_Error("GetMapNameMapId"+i);

            if (DataManager.Instance.LevelData.ContainsKey(i))
            {

                LevelData j = DataManager.Instance.LevelData[i];
                returnString = j.Name;

            }
        }

        return returnString;


    }

    /// <summary>
    /// Goes through two tables: the monster row's CardID selects the card whose Name is shown. The
    /// key name is returned only when the field is absent from the JSON.
    /// </summary>
    string GetBossName(JSONObject result, string _PIndex)
    {

        string returnString = _PIndex;

        if (result.ContainsKey(_PIndex))
        {
            int i = int.Parse(result[_PIndex].ToString());
            MonsterData m = DataManager.Instance.MonsterData[i];
            CardData c = DataManager.Instance.CardData[m.CardID];
            returnString = c.Name;

        }

        return returnString;


    }

    /// <summary>
    /// Same fallback as GetMapName, without logging. Type 17 calls it four times, for itemId and
    /// for the p1 to p3 ingredients.
    /// </summary>
    string GetItemName(JSONObject result, string _PIndex)
    {

        string returnString = _PIndex;

        if (result.ContainsKey(_PIndex))
        {
            int i = int.Parse(result[_PIndex].ToString());

            if (DataManager.Instance.ItemData.ContainsKey(i))
            {

                UseItemData j = DataManager.Instance.ItemData[i];
                returnString = j.Name;

            }
        }

        return returnString;


    }

    /// <summary>
    /// Maps 0, 1, 2 and 3 to the tGhost, tDemon, tGuarder and tLeader strings. Any other number, or
    /// a missing field, returns the key name, such as "jobIndex".
    /// </summary>
    string GetJobName(JSONObject result, string _PIndex)
    {

        string returnString = _PIndex;

        if (result.ContainsKey(_PIndex))
        {
            int i = int.Parse(result[_PIndex].ToString());

            if (i == 2)
            {

                returnString = StringLoc.Loc("tGuarder");
            }
            else if (i == 1)
            {
                returnString = StringLoc.Loc("tDemon");
            }
            else if (i == 0)
            {
                returnString = StringLoc.Loc("tGhost");
            }
            else if (i == 3)
            {
                returnString = StringLoc.Loc("tLeader");
            }

        }

        return returnString;


    }

    private void On_ClanQuit()
    {
        // Closes a wait that a history reply may never close. When the player has no clan any
        // more, the panel is replaced by the no-guild panel.
        PanelManagerCtrl.HideWait();
        if (PlayerInfomation.Instance.Clan == null)
        {
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.None);
            return;
        }
    }

    public void ResetPanel()
    {
        // Scrolls the draggable list back to its start position.
        m_Panel.ResetPosition();
    }

}
