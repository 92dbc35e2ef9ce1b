/*
 * Shows one activity's title, text, countdown and a "go" button in an NGUI panel, and is the base
 * for the gift, reward and shop variants. Set fills the labels from an SActivityControlData. It
 * also turns an optional bracketed id list at the start of the content into item icons, and keeps
 * the reward entries whose type matches the activity. Update rewrites the countdown every frame,
 * but only after Set has stored the control data. Subclasses override Show, Set and GoBtnDelegate
 * and read the protected controlData, m_ItemId and rewardData.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ActivityInfoBase : MonoBehaviour
{
    [SerializeField]private NGUILabel m_Title;
    [SerializeField]private NGUILabel m_Content;
    [SerializeField]protected NGUILabel m_Time;
    [SerializeField]protected XUIButton m_GoBtn;
    
    [SerializeField]private BaseBagItem m_Item;
    [SerializeField]private GameObject m_ItemPanel;
    
    /// <summary>
    /// Null until Set runs, and Update skips the countdown while it is null.
    /// </summary>
    protected SActivityControlData controlData;
    
    /// <summary>
    /// Clones made by DungeonDrapOut, kept so the next call can destroy them before building new
    /// ones.
    /// </summary>
    private List<GameObject> objList = new List<GameObject>();
    
    protected List<int> m_ItemId = new List<int>();
    
    /// <summary>
    /// Set rebuilds this list with the entries of the reward map whose type equals the activity's
    /// type.
    /// </summary>
    protected List<SActivityRewardData> rewardData = new List<SActivityRewardData>();
	
	
	// Use this for initialization
	protected virtual void Start () 
    {
        // The button can be left unassigned, so the click hook is only added when it exists.
        if(m_GoBtn != null)
        {
            m_GoBtn.AddClickDelegate(GoBtnDelegate);
        }
	}
    
    public virtual void Show()
    {
        this.gameObject.SetActive(true);
    }
	
	// Update is called once per frame
	protected virtual void Update () 
    {
        if( controlData != null )
        {
            m_Time.text = PlayerInfoDataTool.LeftTime03( (int)controlData.endTime );
        }
	}
    
    public virtual void Set(SActivityControlData cdata, MapActivityRewardData rewardMap, SActivityRecData activityRecMap)
    {
        // The time label is switched back on here because a subclass Show (the gift variant) hides
        // it.
        NGUITools.SetActive(m_Time.gameObject, true);
        controlData = cdata;
        m_Title.text = controlData.title;

        // Content may start with "[id,id,...]". For "[1001,1002]Drops", endIndex is 10, the label
        // gets "Drops", and Substring(1, 9) yields "1001,1002", which becomes the ids 1001 and
        // 1002.
        if (controlData.content.StartsWith("["))
        {
            int endIndex = controlData.content.IndexOf(']');
            m_Content.text = controlData.content.Substring(endIndex + 1);
            string itemid = controlData.content.Substring(1, endIndex - 1);
            string[] strArr = itemid.Split(',');
            m_ItemId.Clear();
            for (int i = 0; i < strArr.Length; i++)
            {
                // int.Parse throws on any entry that is not a whole number.
                m_ItemId.Add(int.Parse(strArr[i]));
            }
            DungeonDrapOut(m_ItemId);
        }
        else
        {
            m_Content.text = controlData.content;
        }
        m_Time.text = SyncTime.GetLeftTime(controlData.endTime).ToString();
        // This overwrites the line above, so the label shows the LeftTime03_Hour text until the
        // next Update replaces it with the LeftTime03 form.
        m_Time.text = PlayerInfoDataTool.LeftTime03_Hour((int)controlData.endTime);
        
        // Cleared first so that calling Set again does not pile up entries from an earlier
        // activity.
        rewardData.Clear();

        foreach(var data in rewardMap)
        {
           if(data.Value.type.Get() == cdata.type.Get()) 
           {
                rewardData.Add(data.Value);
           }
        }
    }
    
    /// <summary>
    /// Always runs MoveBack first and then opens the destination chosen by controlData.link. Links
    /// 0, 3, 13, 14, 16 and any unlisted value only go back.
    /// </summary>
    protected virtual void GoBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.MoveBack();
        switch (controlData.link)
        {
            case 0:
                break;
            case 1:
                PanelManagerCtrl.BringIn("VIP_Panel", SwitchType.None);
                break;
            case 2:
                PanelManagerCtrl.BringIn("LuckDraw_Panel", SwitchType.None);
                break;
            case 3:
                break;
            case 4:
                PanelManagerCtrl.ShowDialog("TouchStone_Dlg");
                break;
            case 5:
                // Links 5, 6, 7 and 12 open their screen only when the matching PlayerInfoDataTool
                // check returns true; otherwise the tap only goes back.
                if (PlayerInfoDataTool.OpenLostisLand())
                {
                    UIManager.LoadScene("Menu_LostIsland");
                }
                break;
            case 6:
                if (PlayerInfoDataTool.OpenBoss())
                {
                    PanelManagerCtrl.BringIn("BossInfo_Panel", SwitchType.None);
                }
                break;
            case 7:
                if (PlayerInfoDataTool.OpenPVP())
                {
                    PanelManagerCtrl.BringIn("PVPHome_Panel", SwitchType.None);
                }
                break;
            case 8:
                // BringIn comes first so Shop_Panel exists when GetPanelComponent looks it up. The
                // OpenShop argument differs per link: 8 gives 4, 9 gives 2, 10 gives 1 and 11
                // gives 3.
                PanelManagerCtrl.BringIn("Shop_Panel", SwitchType.None);
                PanelManagerCtrl.GetPanelComponent<Panel_Shop>("Shop_Panel").OpenShop(4);
                break;
            case 9:
                PanelManagerCtrl.BringIn("Shop_Panel", SwitchType.None);
                PanelManagerCtrl.GetPanelComponent<Panel_Shop>("Shop_Panel").OpenShop(2);
                break;
            case 10:
                PanelManagerCtrl.BringIn("Shop_Panel", SwitchType.None);
                PanelManagerCtrl.GetPanelComponent<Panel_Shop>("Shop_Panel").OpenShop(1);
                break;
            case 11:
                PanelManagerCtrl.BringIn("Shop_Panel", SwitchType.None);
                PanelManagerCtrl.GetPanelComponent<Panel_Shop>("Shop_Panel").OpenShop(3);
                break;
            case 12:
                if (PlayerInfoDataTool.OpenEvent())
                {
                    PanelManagerCtrl.BringIn("HomeDungeon_Panel", SwitchType.None);
                }
                break;
            case 13:
                break;
            case 14:
                break;
            case 15:
                PanelManagerCtrl.BringIn("HomePve_Panel", SwitchType.None);
                break;
            case 16:
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// Destroys the previous clones, then clones m_Item under m_ItemPanel for each id found in
    /// DataManager's ItemData. Ids missing from ItemData are skipped and get no icon.
    /// </summary>
    private void DungeonDrapOut(List<int> idList)
    {
        for (int i = 0; i < objList.Count; i++)
        {
            Destroy(objList[i]);
        }
        objList.Clear();
        for (int i = 0; i < idList.Count; i++)
        {
            if (DataManager.Instance.ItemData.ContainsKey(idList[i]))
            {
                GameObject obj = NGUITools.AddChild(m_ItemPanel.gameObject, m_Item.gameObject);
                BaseBagItem item = obj.GetComponent<BaseBagItem>();
                item.Set(idList[i], 0);
                objList.Add(obj);
            }
        }

        // Only clones at even indices are moved to the local origin; odd ones keep the position
        // they were created with.
        for(int i = 0 ;i < objList.Count; i ++)
        {
            if (i % 2 == 0)
            {
                objList[i].transform.localPosition = new Vector3(0, 0, 0);
            }
        }
    }
}
