/*
 * Builds the dungeon list panel. It scales in when opened, then fills a grid with one DungeonItem
 * per valid map: first the player's open maps, then the maps that open next, each group sorted by
 * required level. A coroutine does the filling a frame later. For the first three items it
 * repositions the grid and pauses after each, so they appear one by one, and it lays out the rest
 * at the end. The back button returns to Home_Panel. The shared hide-panel event moves the panel
 * off screen or back, and the panel listens to it from Start until OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class Panel_HomeDungeon : MonoBehaviour
{
    [SerializeField]
    TweenScale m_Tween;

    [SerializeField]
    XUIButton m_BackBtn;

    [SerializeField]
    NGUIGrid m_Grid;

    [SerializeField]
    DungeonItem m_DungeonItem;

    #region Awake

    void Awake()
    {
        OpenScalePanel();
    }
 
    void Start()
    {
        MenuObject.Instance.onHidePanel += onHidePanel;
        if (Panel_Top.Instance != null)
        {
            Panel_Top.Instance.OnNewPanelShowBgInit();
        }

        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onHidePanel -= onHidePanel;
    }

    #endregion

    void OpenScalePanel()
    {
        m_Tween.enabled = true;
        m_Tween.onFinished += onFinished;
    }

    /// <summary>
    /// Sets the scale to exactly 1 when the opening tween finishes, so the panel rests at full size
    /// whatever value the tween stopped on.
    /// </summary>
    void onFinished(NGUITweener _Tween)
    {
        _Tween.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }

    #region Init

    void Init()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);

        InitInfo();
    }

    void InitInfo()
    {
        StartCoroutine(InitInfoCreate());
    }

    IEnumerator InitInfoCreate()
    {
        // Waits one frame before any item is built.
        yield return null;

       // Counts items across both groups, so only the first three items overall get the staggered
       // layout and pause, not three per group.
       int index = 0;  
      
        #region 显示副本开放的关卡
        List<int[]> openMapList = new List<int[]>();
        // Each entry is packed as {map ID, value} so the list can be ordered by sortMapTime before
        // items are created.
        foreach (var data in PlayerInfomation.Instance.openMapIDs)
        {
            openMapList.Add(new int[]{ data.Key, data.Value});
        }

        openMapList.Sort(sortMapTime);
        for (int i = 0, imax = openMapList.Count; i < imax; i++)
        {
            int mapID = openMapList[i][0];
            int endTime = openMapList[i][1];
            if (MapTool.IsValidMapID(mapID))
            {
                GameObject Obj = NGUITools.AddChild(m_Grid.gameObject, m_DungeonItem.gameObject);
                DungeonItem item = Obj.GetComponent<DungeonItem>();
                item.Set(mapID);
                // Open-map items take the prefix 1_ with i padded to two digits, e.g. i = 3 gives
                // 1_03_03.
                Obj.name = string.Format("1_{0:00}_{0:00}", i, 99 - DataManager.Instance.LevelData[mapID].SpecialMapFlag);

                if (index < 3)
                {
                    // Lays out the new item before the pause, so each one is visible before the
                    // next 0.13 s wait.
                    m_Grid.Reposition();
                    yield return null;
                    yield return new WaitForSeconds(0.13f);
                }
                index++;

            }


        }
        #endregion

        #region 显示副本关卡未开放得关卡
        List<int[]> nextOpenMapList = new List<int[]>();
        foreach (var data in PlayerInfomation.Instance.nextOpenMap)
        {
            nextOpenMapList.Add(new int[] { data.Key, data.Value });
        }

        nextOpenMapList.Sort(sortMapTime);

        for (int i = 0, imax = nextOpenMapList.Count; i < imax; i++)
        {
            int mapID = nextOpenMapList[i][0];
            int endTime = nextOpenMapList[i][1];

            if (MapTool.IsValidMapID(mapID))
            {
                GameObject Obj = NGUITools.AddChild(m_Grid.gameObject, m_DungeonItem.gameObject);
                DungeonItem item = Obj.GetComponent<DungeonItem>();
                item.Set(mapID);
                // Upcoming-map items take the prefix 2_, e.g. i = 3 gives 2_03, which keeps their
                // names apart from the open-map items.
                Obj.name = string.Format("2_{0:00}", i);
                if (index < 3)
                {
                    m_Grid.Reposition();
                    yield return null;
                    yield return new WaitForSeconds(0.13f);
                }
                index ++;
            }


        }
        #endregion

        // This final layout places every item after the first three, since those got no reposition
        // of their own.
        m_Grid.Reposition();
    }

    void BackDelegate(GameObject _Obj)
    {
        PopBackDelegate();
    }

    void PopBackDelegate()
    {
        PanelManagerCtrl.BringIn("Home_Panel", SwitchType.None);
    }

    void onHidePanel(bool Flag)
    {
        // true places the panel at (0,0); false moves it to (-6000,-6000), keeping its z.
        float flag = Flag ? 0f : -6000f;

        gameObject.transform.localPosition = new Vector3(flag, flag, gameObject.transform.localPosition.z);
    }

    /// <summary>
    /// Orders maps by the Opentype_Level entry of their LevelData, lowest first. A map without that
    /// entry counts as level 0, e.g. levels 10 and 0 put the 0 first. If either ID is missing from
    /// LevelData, the pair compares as equal.
    /// </summary>
    int sortMapTime(int[] a, int[] b)
    {
        int idA = a[0];
        int idB = b[0];

        if (!DataManager.Instance.LevelData.ContainsKey(idA) || !DataManager.Instance.LevelData.ContainsKey(idB))
        { return 0; }

        LevelData levelDataA = DataManager.Instance.LevelData[idA];
        LevelData levelDataB = DataManager.Instance.LevelData[idB];

        int levelA = 0;
        if (levelDataA.Opentype.ContainsKey(LevelData.Opentype_Level))
        {
            levelA = levelDataA.Opentype[LevelData.Opentype_Level];
        }

        int levelB = 0;
        if (levelDataB.Opentype.ContainsKey(LevelData.Opentype_Level))
        {
            levelB = levelDataB.Opentype[LevelData.Opentype_Level];
        }

        if ( levelA > levelB)
        {
            return 1;
        }
        else if (levelA < levelB)
        {
            return -1;
        }

        return 0;
    }
    #endregion
}
