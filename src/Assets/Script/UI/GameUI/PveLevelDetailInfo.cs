/*
 * Shows one big PvE map. Set stores the map id, then InitInfo spawns a star/reward item, sets the
 * name, fills the small level slots from MapTool.GetSomeBaseMapList and loads the icon. Clicking a
 * small level opens its detail dialog when it is unlocked. Otherwise the click picks a lock tip:
 * the big map's tip if the big map is locked, a hard or normal popup if the prerequisite is unmet,
 * and the level's own tip in any other case. OnGetMapStarRewardResult forwards reward results to
 * the spawned star item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


//选中关卡详细信息
public class PveLevelDetailInfo : MonoBehaviour
{
    [SerializeField]
    private Transform m_MapHoder;

    [SerializeField]
    private MapStarItem m_MapStartItem;          //显示地图的星级及奖励


    [SerializeField]
    private List<SmallPveItem> m_SmallPveItemList;//显示小图层的关卡集

    [SerializeField]
    private NGUILabel m_MapName;
    [SerializeField]
    private NGUITexture m_MapIcon;

    /// <summary>
    /// Holds the spawned copy, not the serialized template, and stays null until InitInfoMapStar
    /// has run with a holder.
    /// </summary>
    private MapStarItem m_InfoMapStartItem = null;
	public int m_BigMapID = 0;

    void Start()
    {

    }

    void Update()
    {

    }

    void Init()
    {
        InitDelegate();
    }

    void InitInfo()
    {
        InitInfoMapStar();
        InitInfoName();
        InitInfoMapInfo();
        InitInfoMapIcon();
    }

    void InitInfoMapStar()
    {
        if (m_MapHoder == null)
            return;

        // Each Set adds another copy under the holder, and the field below points to the newest
        // one.
        GameObject _mapStartObj = NGUITools.AddChild(m_MapHoder.gameObject, m_MapStartItem.gameObject);
        MapStarItem _mapStart = _mapStartObj.GetComponent<MapStarItem>();
        m_InfoMapStartItem = _mapStart;

        _mapStart.Set(m_BigMapID);
    }

    void InitDelegate()
    {
        for (int i = 0; i < m_SmallPveItemList.Count; i++)
        {
            m_SmallPveItemList[i].GetComponent<XUIButton>().AddClickDelegate(OnClickSmallPveItemDelegate);
        }
    }

    void InitInfoMapInfo()
    {
        List<int> _tempMapList = MapTool.GetSomeBaseMapList(m_BigMapID);
        // An exception from any slot is logged with the map id, and the slots after it keep their
        // previous state.
        try
        {
            for (int i = 0; i < m_SmallPveItemList.Count; i++)
            {
                // With 3 base maps and 5 slots, slots 0 to 2 are shown and filled, and slots 3 and
                // 4 are hidden.
                if (i < _tempMapList.Count)
                {
                    m_SmallPveItemList[i].gameObject.SetActive(true);
                    m_SmallPveItemList[i].Set(_tempMapList[i]);

                    m_SmallPveItemList[i].GetComponent<XUIButton>().AddClickDelegate(OnClickSmallPveItemDelegate);
                }
                else
                {
                    m_SmallPveItemList[i].gameObject.SetActive(false);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message + "ID:" + m_BigMapID);
        }



    }

    void InitInfoName()
    {
        m_MapName.text = MapTool.MapName(m_BigMapID);
    }

    void InitInfoMapIcon()
    {
        if (m_MapIcon != null)
        {
            ResourceManager.LoadTexture(m_MapIcon, MapTool.MapIconName(m_BigMapID), false);
        }
    }

    void OnClickSmallPveItemDelegate(GameObject _Obj)
    {
        SmallPveItem _mapData = _Obj.GetComponent<SmallPveItem>();

        // An unlocked level opens the small-map detail dialog directly.
        if (_mapData.IsUnlockMap())
        {
            // 在这里打开小地图
            PanelManagerCtrl.ShowDialog("PveSmallMapDetailInfo_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_SmallMapDetailInfo>("PveSmallMapDetailInfo_Dlg").Set(_mapData.MapID);
        }
        else
        {
            // Any exception in these lock checks is caught, and nothing is shown.
            try
            {
                int _CurrMapID = _mapData.MapID;
                // A level id missing from LevelData shows nothing.
                if (!DataManager.Instance.LevelData.ContainsKey(_CurrMapID))
                {
                    return;
                }

                // 判断是否解锁了大地图
                if (!MapTool.IsUnLockMap_Big_Big_Big(_CurrMapID))
                {
                    // 大地图没开
                    LevelData _tempLevelData = DataManager.Instance.LevelData[_CurrMapID];

                    MapTool.LockMapTips(_tempLevelData.BaseMapID);
                    return;
                }
                // 判断打通前置条件
                if (!MapTool.Check_PreCondition_UnlockMap(_CurrMapID))
                {
                    // 没开
                    int _ParentID = _CurrMapID - 10000;// 这个是困难副本所在难度(因为现在只有两个难度 所以才可以这么写)
                    // For example, level 20005 looks up 10005, and nothing is shown if that id is
                    // absent.
                    if (!DataManager.Instance.LevelData.ContainsKey(_ParentID))
                        return;

                    LevelData _tempLevelData = DataManager.Instance.LevelData[_ParentID];
                    // MapTypeSub 2 shows the hard-mode tip, 1 shows the normal-mode tip, and any
                    // other value shows no popup.
                    if (_tempLevelData.MapTypeSub == 2)
                    {
                        // 困难模式
                        PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("LockHardMap_tips"), new object[] { }));
                    }
                    else if (_tempLevelData.MapTypeSub == 1)
                    {
                        // 普通模式
                        PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("LockNormalMap_tips"), new object[] { }));
                    }
                    return;
                }

                // 打开提示界面
                MapTool.LockMapTips(_CurrMapID);
            }
            catch (Exception e)
            {
            }
        }
    }


    /// <summary>
    /// 更新地图的星级
    /// </summary>
    public void OnGetMapStarRewardResult(int _RewardIndex)
    {
        // Ignored until a star item has been spawned by Set.
        if (m_InfoMapStartItem != null)
            m_InfoMapStartItem.OnGetMapStarRewardResult(_RewardIndex);
    }





    public void Set(int _MapID)
    {
        m_BigMapID = _MapID;
        InitInfo();
    }



    /// <summary>
    /// 是否是当前地图
    /// </summary>
    public bool IsEquipMap(int _MapID)
    {
        // Compares against the id passed to the latest Set.
        return _MapID == m_BigMapID;
    }
}
