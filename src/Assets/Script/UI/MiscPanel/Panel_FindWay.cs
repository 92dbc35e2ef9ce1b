/*
 * Builds the list of ways to obtain a material. For the ID given to Set, it looks up the
 * material's search data and adds one grid item for each acquisition source listed there, in a
 * fixed source order. A coroutine creates the items 0.1 seconds apart. A "no way" object is shown
 * when the ID has no data or no source matches. Two buttons and the input manager's back callback
 * close the dialog with its scale tween; the callback is registered in Start and removed in
 * OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_FindWay : MonoBehaviour
{
    [SerializeField]
    private FindWayItem     m_Prefab;

    [SerializeField]
    private TweenScale      m_Tween;

    [SerializeField]
    private XUIButton       m_BackBtn;

    [SerializeField]
    private XUIButton       m_BGBackBtn;

    [SerializeField]
    private NGUIGrid        m_Grid;

    [SerializeField]
    private GameObject      m_NoFindWay;

    /// <summary>
    /// Material ID this instance is showing, stored by Set.
    /// </summary>
    private int m_ID;
    /// <summary>
    /// Static, so it holds the last ID passed to Set on any instance of this panel, and Reset
    /// rebuilds from that value.
    /// </summary>
    private static int m_FindID = 0;

    private void Start()
    {
        InputManager.Instance.Register(OnDestroyOnBackTweenPanel);

        Init();
    }

    private void OnDestroy()
    {
        InputManager.Instance.UnRegister(OnDestroyOnBackTweenPanel);
    }

    private void Init()
    {
        InitDelegate();
    }

    private void InitInfo()
    {
        StartCoroutine(InitInfoCreateItem());
    }

    private IEnumerator InitInfoCreateItem()
    {
        // Waits one frame before reading data and adding children, so creation happens after the
        // frame in which Set was called.
        yield return null;

        // An ID without search data shows the empty notice and creates no items.
        if (!DataManager.Instance.SearchMaterialData.ContainsKey(m_ID))
        {
            m_NoFindWay.gameObject.SetActive(true);
            yield break;
        }

        SearchMaterialData finwayData = DataManager.Instance.SearchMaterialData[m_ID];

        // Counts the items created; if it is still zero at the end, the empty notice is shown.
        int index = 0;

        //每日关卡
        FindWayType _TypeDaily = new FindWayType(FindWaySource.FIND_WAY_SOURCE_DAILY_MAP);
        // Every source block follows the same pattern: if the search data lists the source, add
        // its item, count it and wait 0.1 s. The order of the blocks is the order of the items in
        // the grid, so a new source goes wherever its block is placed.
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeDaily))
        {
            index++;
            InitInfoCreateSingItem(m_ID, _TypeDaily);

            yield return new WaitForSeconds(0.1f);
        }

        //精英活动副本（goldpve）
        FindWayType _TypeGPVE = new FindWayType(FindWaySource.FIND_WAY_SOURCE_GOLD_EVENT_MAP);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeGPVE))
        {
            index++;
            InitInfoCreateSingItem(m_ID, _TypeGPVE);

            yield return new WaitForSeconds(0.1f);
        }

        //公会商店
        FindWayType _TypeGshop = new FindWayType(FindWaySource.FIND_WAY_SOURCE_GUILD_SHOP);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeGshop))
        {
            index++;
            InitInfoCreateSingItem(m_ID, _TypeGshop);

            yield return new WaitForSeconds(0.1f);
        }

        //公会Boss
        FindWayType _TypeGuildBOSS = new FindWayType(FindWaySource.FIND_WAY_SOURCE_GUILD_BOSS);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeGuildBOSS))
        {
            index++;
            InitInfoCreateSingItem(m_ID, _TypeGuildBOSS);

            yield return new WaitForSeconds(0.1f);
        }

        //联盟商店
        FindWayType _TypeLsshop = new FindWayType(FindWaySource.FIND_WAY_SOURCE_LEAGUE_SHOP);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeLsshop))
        {
            index++;
            InitInfoCreateSingItem(m_ID, _TypeLsshop);

            yield return new WaitForSeconds(0.1f);
        }

        //地图1
        FindWayType _TypeMap1 = new FindWayType(FindWaySource.FIND_WAY_SOURCE_MAP);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeMap1))
        {
            index++;
            InitInfoCreateSingItem(m_ID, _TypeMap1);

            yield return new WaitForSeconds(0.1f);
        }

        //地图2
        FindWayType _TypeMap2 = new FindWayType(FindWaySource.FIND_WAY_SOURCE_MAP2);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeMap2))
        {
            index++;
            InitInfoCreateSingItem(m_ID, _TypeMap2);

            yield return new WaitForSeconds(0.1f);
        }

        //地图3
        FindWayType _TypeMap3 = new FindWayType(FindWaySource.FIND_WAY_SOURCE_MAP3);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeMap3))
        {
            index++;
            InitInfoCreateSingItem(m_ID, _TypeMap3);

            yield return new WaitForSeconds(0.1f);
        }

        //地图4
        FindWayType _TypeMap4 = new FindWayType(FindWaySource.FIND_WAY_SOURCE_MAP4);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeMap4))
        {
            index++;
            InitInfoCreateSingItem(m_ID, _TypeMap4);

            yield return new WaitForSeconds(0.1f);
        }

        //竞技场商店
        FindWayType _TypePVPshop = new FindWayType(FindWaySource.FIND_WAY_SOURCE_PVP_SHOP);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypePVPshop))
        {
            index++;

            InitInfoCreateSingItem(m_ID, _TypePVPshop);

            yield return new WaitForSeconds(0.1f);
        }

        //RaidBoss
        FindWayType _TypeRAIDBOSS = new FindWayType(FindWaySource.FIND_WAY_SOURCE_RAID_BOSS);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeRAIDBOSS))
        {
            index++;

            InitInfoCreateSingItem(m_ID, _TypeRAIDBOSS);

            yield return new WaitForSeconds(0.1f);
        }

        //召唤战荣誉商店
        FindWayType _TypeSummon = new FindWayType(FindWaySource.FIND_WAY_SOURCE_SUMMON_WAR_SHOP);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeSummon))
        {
            index++;
            InitInfoCreateSingItem(m_ID, _TypeSummon);

            yield return new WaitForSeconds(0.1f);
        }

        //V15兑换商店
        FindWayType _TypeV15 = new FindWayType(FindWaySource.FIND_WAY_SOURCE_V15_EXCHANGE);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeV15))
        {
            index++;
            InitInfoCreateSingItem(m_ID, _TypeV15);

            yield return new WaitForSeconds(0.1f);
        }

        //Vip商店
        FindWayType _TypeVipShop = new FindWayType(FindWaySource.FIND_WAY_SOURCE_VIP_SHOP);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeVipShop))
        {
            index++;
            InitInfoCreateSingItem(m_ID, _TypeVipShop);

            yield return new WaitForSeconds(0.1f);
        }

        //组队地图
        FindWayType _TypeRAIDshop = new FindWayType(FindWaySource.FIND_WAY_SOURCE_RAID_SHOP);
        if (PlayerInfoDataTool.HaveFindWay(finwayData, _TypeRAIDshop))
        {
            index++;
            InitInfoCreateSingItem(m_ID, _TypeRAIDshop);

            yield return new WaitForSeconds(0.1f);
        }

        // Shown only when nothing matched. For example, with the daily map and VIP shop present,
        // index is 2 and the notice stays hidden.
        m_NoFindWay.gameObject.SetActive(index == 0);
    }

    private void InitInfoCreateSingItem(int _ID, FindWayType _type)
    {
        // AddChild instantiates the prefab under the grid. Repositioning after each add keeps the
        // grid laid out while items keep arriving over time.
        GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_Prefab.gameObject);

        FindWayItem item = obj.GetComponent<FindWayItem>();
        item.Set(_ID, _type);

        m_Grid.Reposition();
    }

    private void InitDelegate()
    {
        m_BackBtn.AddClickDelegate(DestroyOnBackPanel);
        m_BGBackBtn.AddClickDelegate(DestroyOnBackPanel);
    }

    /// <summary>
    /// Adapts the button click signature to the parameterless close that the input manager also
    /// calls.
    /// </summary>
    private void DestroyOnBackPanel(GameObject _Obj)
    {
        OnDestroyOnBackTweenPanel();
    }

    private void OnDestroyOnBackTweenPanel()
    {
        PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_Tween);
    }

    /// <summary>
    /// Stores the ID both per instance and in the static field, then starts building the list.
    /// </summary>
    public void Set(int _ID)
    {
        m_ID = _ID;
        m_FindID = _ID;

        InitInfo();
    }

    /// <summary>
    /// Rebuilds using the static last ID, which another instance may have set.
    /// </summary>
    public void Reset()
    {
        Set(m_FindID);
    }
}
