/*
 * Collects a name and a badge for a new guild, sends the create request to the server, and shows a
 * wait indicator until the create event arrives. The badge is kept in the static m_Badge so that
 * Panel_GuildBadge can write it back and call Init to refresh the preview. Start resets the badge
 * to 1 and subscribes to the create and not-enough-gold events, and OnDestroy removes both
 * subscriptions.
 */
using UnityEngine;

public class Panel_GuildCreate : MonoBehaviour
{
    public static Panel_GuildCreate Instance;

    [SerializeField]
    private NGUIInput m_NameField;
    [SerializeField]
    private XUIButton m_CreateBtn;
    [SerializeField]
    private GuildBadgeItem m_GuildBadgeItem;
    [SerializeField]
    private XUIButton m_ModifyBtn;
    [SerializeField]
    private NGUILabel m_Cost;

    /// <summary>
    /// Static so the badge dialog can set it without holding a reference. Start resets it to 1, so
    /// a badge picked on an earlier panel does not carry over.
    /// </summary>
    public static int m_Badge = 1;
    private  string m_ClanName;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        m_Badge = 1;
        m_CreateBtn.AddClickDelegate(CreateDelegate);
        m_ModifyBtn.AddClickDelegate(ModifyDelegate);
        MenuObject.Instance.onClanCreate += On_CreateOK;
        MenuObject.Instance.OnNoEnoughGold += On_NoEnoughGold;
        Init();
        m_Cost.text = string.Format("[gold] {0}", GameEnum.GuildCreateCost);
    }

    public void Init()
    {
        m_GuildBadgeItem.Set(m_Badge);
    }

    void OnDestroy()
    {
        MenuObject.Instance.onClanCreate -= On_CreateOK;
        MenuObject.Instance.OnNoEnoughGold -= On_NoEnoughGold;
        Instance = null;
    }

    void CreateDelegate(GameObject obj)
    {
        doCreate();
    }

    void ModifyDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("GuildBadge_Dlg");
        // Set is called right after ShowDialog so the dialog component can be found. The current
        // badge is passed in so that badge opens preselected.
        PanelManagerCtrl.GetDialogComponent<Panel_GuildBadge>("GuildBadge_Dlg").Set(m_Badge);
    }

    void doCreate()
    {
        m_ClanName = m_NameField.text;
        // The name field's text and the current badge are sent in one request. The wait shown next
        // is hidden in On_CreateOK.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildCreateRequest(m_ClanName, m_Badge));
        PanelManagerCtrl.ShowWait();
    }

    private void On_CreateOK()
    {
       PanelManagerCtrl.HideWait();
    }

    private void On_NoEnoughGold()
    {
        PlayerInfoDataTool.OnNoEnoughGold();
    }

}
