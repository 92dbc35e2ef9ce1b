/*
 * Shows one stage marker on a PVE map. The icon reflects locked, unlocked or, for lost-island
 * stages, passed state. The stars count how many difficulty variants of the stage have stars, and
 * new stages bob up and down and get a new-map effect. Set stores the map id and runs the full
 * setup; ResetInfo and ResetPotition redo parts of it without touching the stars.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmallPveItem : MonoBehaviour
{
    private int m_MapID;
    public int MapID { get { return m_MapID;} }
    [SerializeField]
    private NGUISprite m_Icon;
    [SerializeField]
    private List<NGUISprite> m_StarList;
    [SerializeField]
    private GameObject m_UnlockObj;
    [SerializeField]
    private GameObject m_NewObj;

    void Start()
    {

    }

    void InitInfo()
    {
        InitInfoIcon();
        InitInfoStar();
    }

    void InitInfoIcon()
    {
        bool _IsUnlock = MapTool.IsUnlockMap(m_MapID);

        InitSmallIcon(_IsUnlock);

        if (MapTool.IsNewMap(m_MapID))
        {
            InitMoveIcon();
            m_UnlockObj.gameObject.SetActive(false);
        }

        InitInfoNewMap();
    }
    //初始化小图标
    void InitSmallIcon(bool isUnlock)
    {
        // Lost-island stages compare their id with LostIslandID. That stage and later ones show
        // sign_1 or sign_0 by unlock state, and every earlier one shows chest_0. For example, with
        // LostIslandID 5, stage 4 and below show a chest and stage 5 and up show a sign. The
        // unlock marker is hidden for all of them.
        if (MapTool.IsLostIsland(m_MapID))
        {
            if (m_MapID >= PlayerInfomation.Instance.LostIslandID)
            {
                if (isUnlock)
                {
                    m_Icon.spriteName = "sign_1";
                }
                else
                {
                    m_Icon.spriteName = "sign_0";
                }
            }
            else
            {
                if (PlayerInfomation.Instance.islandReward != 0)
                {
                    if (PlayerInfomation.Instance.LostIslandID - 1 == m_MapID)
                    {
                        m_Icon.spriteName = "chest_0";
                    }
                }
                else
                {
                    if (PlayerInfomation.Instance.LostIslandID - 1 == m_MapID)
                    {
                        m_Icon.spriteName = "chest_0";
                    }
                }
                if (m_MapID < PlayerInfomation.Instance.LostIslandID - 1)
                {
                    m_Icon.spriteName = "chest_0";
                }
            }
            m_Icon.MakePixelPerfect();
            m_UnlockObj.gameObject.SetActive(false);
        }
        else
        {
            if (isUnlock)
            {
                m_Icon.spriteName = "sign_1";
            }
            else
            {
                m_Icon.spriteName = "sign_0";
            }
            m_Icon.MakePixelPerfect();
            // For normal stages the unlock marker follows the unlock state.
            m_UnlockObj.gameObject.SetActive(isUnlock);
        }
    }

    //初始化关卡星级
    void InitInfoStar()
    {
        // Each of the ids m_MapID, +10000 and +20000 adds one star if it has any stars, so num is
        // 0 to 3. For example, stars on the base and +20000 ids but not +10000 give 2.
        int num = 0;

        if (PlayerInfoDataTool.MapStarNum(m_MapID) > 0)
        {
            num += 1;
        }

        if (PlayerInfoDataTool.MapStarNum(m_MapID + 10000) > 0)
        {
            num += 1;
        }

        if (PlayerInfoDataTool.MapStarNum(m_MapID + 20000) > 0)
        {
            num += 1;
        }

        // Slots beyond num show the empty star, so in a list longer than three the extra slots
        // always stay empty.
        for (int i = 0; i < m_StarList.Count; ++i)
        {
            if (i < num)
            {
                m_StarList[i].spriteName = "stars_1";
            }
            else
            {
                m_StarList[i].spriteName = "stars_0";
            }
        }

    }
    //按钮移动开启
    void InitMoveIcon()
    {
        Vector3 tPos = m_Icon.transform.localPosition;

        // Moves the icon 60 units up over 0.8 seconds and back, repeating linearly.
        TweenPosition tw = TweenPosition.Begin(m_Icon.gameObject, 0.8f, new Vector3(tPos.x, tPos.y + 60, tPos.z));
        tw.method = NGUITweener.Method.Linear;
        tw.style = NGUITweener.Style.PingPong;
    }
    //初始化新地图
    void InitInfoNewMap()
    {
        // The new-map effect is added only for PVE stages that IsCurrentBigMapNew reports as the
        // next stage.
        if (MapTool.IsPVEType(m_MapID) && IsCurrentBigMapNew())
        {
            MenuObject.Instance.On_AddNewVfx_Map(m_NewObj);
        }
    }

    /// <summary>
    /// Takes the stage after the player's normal and hard progress, or the first stage when
    /// progress is invalid. Returns true when this map is that next normal stage and it is
    /// unlocked, or when this map plus 10000 is the next hard stage and it is unlocked; each case
    /// also needs a matching base map.
    /// </summary>
    bool IsCurrentBigMapNew()
    {
        if (!MapTool.IsValidMapID(m_MapID))
            return false;
        LevelData _Data = DataManager.Instance.LevelData[m_MapID];
        int _PveBigMapID = PlayerInfomation.Instance.MissionState;
        int _HardMapID = PlayerInfomation.Instance.MissionStateHard;
        if (!MapTool.IsValidMapID(_PveBigMapID))
        {
            _PveBigMapID = GameEnum.FirstMapID;
        }
        else
        {
            // Valid progress is moved one stage forward through NextMapId.
            _PveBigMapID =DataManager.Instance.LevelData[_PveBigMapID].NextMapId;
        }
        if (!MapTool.IsValidMapID(_HardMapID))
        {
            _HardMapID = GameEnum.FirstMapIDHard;
        }
        else
        {
            _HardMapID = DataManager.Instance.LevelData[_HardMapID].NextMapId;
        }
        LevelData _PveBigMapIDBigMap = DataManager.Instance.LevelData[_PveBigMapID];
        LevelData _HardMapIDBigMap = DataManager.Instance.LevelData[_HardMapID];
        // The normal check decides whenever the next normal stage shares this map's base map, even
        // if the hard check would also match.
        if (_PveBigMapIDBigMap.BaseMapID == _Data.BaseMapID)
        {
            return m_MapID == _PveBigMapIDBigMap.Id && MapTool.IsUnlockMap(_PveBigMapIDBigMap.Id);
        }
        else if (_HardMapIDBigMap.BaseMapID == (_Data.BaseMapID + 10000))
        {
            return m_MapID + 10000 == _HardMapIDBigMap.Id && MapTool.IsUnlockMap(_HardMapIDBigMap.Id);
        }
        return false;
    }

    public void Set(int _MapID)
    {
        m_MapID = _MapID;
        InitInfo();
    }

    public bool IsUnlockMap()
    {
        return MapTool.IsUnlockMap(m_MapID);
    }

    /// <summary>
    /// Restarts the bobbing tween and hides the unlock marker only for stages MapTool reports as
    /// new.
    /// </summary>
    public void ResetPotition()
    {
        if (MapTool.IsNewMap(m_MapID))
        {
            InitMoveIcon();
            m_UnlockObj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same as InitInfoIcon but without starting the tween, so calling it does not stack another
    /// bobbing animation.
    /// </summary>
    public void ResetInfo()
    {
        bool _IsUnlock = MapTool.IsUnlockMap(m_MapID);

        InitSmallIcon(_IsUnlock);

        if (MapTool.IsNewMap(m_MapID))
        {
            m_UnlockObj.gameObject.SetActive(false);
        }

        InitInfoNewMap();
    }
}
