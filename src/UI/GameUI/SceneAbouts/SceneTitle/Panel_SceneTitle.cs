/*
 * Holds title id constants and a panel that shows scene title labels. Awake publishes the panel as
 * a static instance, and OnDestroy clears it. Start builds TitleShow from ids 1 to the title count
 * that are absent from GameEnum.UnOpenSystem. It also labels entry i with id i+1 and subscribes to
 * the vignette event. When the vignette event fires, open titles are hidden when the flag is true
 * and shown when it is false; unopened ones are always hidden.
 */
using UnityEngine;
using System.Collections.Generic;
public class TitleType
{
    public const int SystemTitle_Mine = 0;
    public const int SystemTitle_Summon = 1;
    public const int SystemTitle_mail = 2;
    public const int SystemTitle_Shop = 3;
    public const int SystemTitle_Arena = 4;
    public const int SystemTitle_Dungeon = 5;
    public const int SystemTitle_Guild = 6;
    public const int SystemTitle_Lostisland = 7;
    public const int SystemTitle_RaidBoss = 8;
    public const int SystemTitle_excess = 9;
    public const int SystemTitle_PVE = 10;

}

public class Panel_SceneTitle : MonoBehaviour
{
    public static Panel_SceneTitle Instance;


    [SerializeField]
    private List<SceneLabelItem>        m_titleList;

    [SerializeField]
    private GameObject m_Grid;

    /// <summary>
    /// Key and value are both the title id, and only ContainsKey is read, so it acts as a set of
    /// open ids.
    /// </summary>
    Dictionary<int, int> TitleShow = new Dictionary<int, int>();

    void Awake()
    {
        Instance = this;
    }


    void Start()
    {
        Init();

        // 订阅暗角事件
        MenuObject.Instance.onVignetteShowTitle += onVignetteShowTitle;
    }

    void OnDestroy()
    {
        // 取消订阅暗角事件
        MenuObject.Instance.onVignetteShowTitle -= onVignetteShowTitle;

        Instance = null;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        InitTitleData();
        InitTitle();
    }

    void InitTitleData()
    {
        for (int i = 0; i < m_titleList.Count; i++)
        {
            if (!GameEnum.UnOpenSystem.ContainsKey(i+1))
            {
                TitleShow.Add(i + 1, i + 1);
            }           
        }
    }
    /// <summary>
    /// 初始化头部标题
    /// </summary>
    void InitTitle()
    {
        for(int i =0;i<m_titleList.Count;i++)
        {
            m_titleList[i].SetTitle(i + 1);
        }
    }

    public void ResetTitlePosition(List<Vector3> _PositionList)
    {
        if (m_Grid == null)
            return;

        // Position i moves title i, so the list must not be longer than m_titleList.
        for (int i = 0; i < _PositionList.Count; i++)
        {
            Vector3 _newPosition = CameraTool.uiCamera.cachedCamera.ScreenToWorldPoint(_PositionList[i]);

            // x and y come from the converted screen point, while z is kept at the grid's depth.
            m_titleList[i].transform.position = new Vector3(_newPosition.x, _newPosition.y, m_Grid.transform.position.z);
        }
    }

    void onVignetteShowTitle(bool _Flag)
    {
        for (int i = 0; i < m_titleList.Count; i++)
        {
            if (TitleShow.ContainsKey(i + 1))
            {
                m_titleList[i].gameObject.SetActive(!_Flag);
            }
            else
            {
                // Titles whose id is not open stay hidden whatever the flag is.
                m_titleList[i].gameObject.SetActive(false);
            }
        }
    }
}
