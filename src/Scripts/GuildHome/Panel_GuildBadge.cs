/*
 * Shows GuildBadgeMaxNum selectable badges in a draggable grid, keeps at most one of them
 * selected, and hands the chosen badge number back to Panel_GuildCreate. Set has to be called once
 * the dialog exists, and it builds the grid with the caller's current badge preselected. The
 * static Instance is set in Awake and cleared in OnDestroy. The close button and the back input
 * registered with InputManager both tear the dialog down through the same tween.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_GuildBadge : MonoBehaviour
{
    public static Panel_GuildBadge Instance = null;

    [SerializeField]
    private TweenScale m_TweenPanel;
    [SerializeField]
    private NGUIDraggablePanel m_Panel;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    List<GuildBadgeItem> m_Items;
    [SerializeField]
    private GameObject m_DeckItemPrefab;
    [SerializeField]
    private XUIButton m_OkBtn;
    [SerializeField]
    private XUIButton m_ClostBtn;


    /// <summary>
    /// Holds the current selection, either one item or none. It stays empty if DefaultBadgeNum
    /// falls outside 1..GuildBadgeMaxNum and nothing has been clicked yet.
    /// </summary>
    List<GuildBadgeItem> m_SelectItems = new List<GuildBadgeItem>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        m_OkBtn.AddClickDelegate(OkBtnDelegate);
        m_ClostBtn.AddClickDelegate(CloseDelegate);
        InputManager.Instance.Register(ICloseDelegate);
    }

    void OnDestroy()
    {
        Instance = null;
        InputManager.Instance.UnRegister(ICloseDelegate);
    }

    public void Set(int DefaultBadgeNum)
    {
        Init(DefaultBadgeNum);
    }

    private void Init(int DefaultBadgeNum)
    {
        m_Items.Clear();
        for (int i = 0; i < GameEnum.GuildBadgeMaxNum; i++)
        {
            GameObject go = Instantiate(m_DeckItemPrefab) as GameObject;
            GuildBadgeItem guildBadgeItem = go.GetComponent<GuildBadgeItem>();
            go.transform.parent = m_Grid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.name = string.Format("GuildBadge{0:000}", i);
            go.GetComponent<XUIButton>().AddClickDelegate(ItemClickDelegate);
            go.AddComponent<NGUIDragPanelContents>();
            go.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;
            // Badge numbers are 1-based, so slot i shows badge i + 1. For example, DefaultBadgeNum
            // 3 preselects the cell at i = 2.
            guildBadgeItem.Set(i + 1);
            m_Items.Add(guildBadgeItem);
            if (i + 1 == DefaultBadgeNum)
            {
                m_Items[i].UpdateState(true);
                m_SelectItems.Add(m_Items[i]);
            }
            else
            {
                m_Items[i].UpdateState(false);
            }
            Destroy(m_Items[i].GetComponent<NGUIPanel>());
        }

        m_Grid.Reposition();
    }

    void ItemClickDelegate(GameObject obj)
    {
        GuildBadgeItem item = obj.GetComponent<GuildBadgeItem>();
        // Clicking the badge that is already selected does nothing, so the selection can never be
        // cleared by the user. Any other click first unselects the previous badge, so only one
        // badge stays selected.
        if (!item.isSelected)
        {
            if (m_SelectItems.Count > 0)
            {
                m_SelectItems[0].UpdateState(false);
                m_SelectItems.Clear();
            }
            item.UpdateState(true);
            m_SelectItems.Add(item);
        }
    }

    void OkBtnDelegate(GameObject Obj)
    {
        // The static badge field is written before Init is called, because Panel_GuildCreate.Init
        // reads m_Badge to refresh its preview. The badge is taken from slot 0 of the selection
        // list.
        Panel_GuildCreate.m_Badge = m_SelectItems[0].BadgeNum;
        Panel_GuildCreate.Instance.Init();
        PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_TweenPanel);
    }

    void CloseDelegate(GameObject Obj)
    {
        ICloseDelegate();
    }

    void ICloseDelegate()
    {
        PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_TweenPanel);
    }

}
