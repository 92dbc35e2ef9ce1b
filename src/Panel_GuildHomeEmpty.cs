/*
 * The screen for a player without a guild: it switches between a join tab and a create tab, and
 * goes to the guild home once a guild is created or a join request passes. The cancel button and
 * the registered back input both return to the home panel, and the handlers registered in Start
 * are removed in OnDestroy.
 */
using UnityEngine;

public class Panel_GuildHomeEmpty : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_CancelBtn;
    [SerializeField]
    private Panel_GuildJoin m_GuildJoinPanel;
    [SerializeField]
    private Panel_GuildCreate m_GuildCreatePanel;
    [SerializeField]
    private NGUICheckbox[] m_Tabs;

    private void Start()
    {
        // Hides the top bar only when one exists and is currently shown.
        if (Panel_Top.Instance != null && !Panel_Top.Instance.m_IsHide)
        {
            Panel_Top.Instance.Hide(0);
        }

        m_CancelBtn.AddClickDelegate(CancelDelegate);


        // Expects at least two tabs: index 0 for join and index 1 for create.
        m_Tabs[0].onStateChange += tabGuildJoinDelegate;
        m_Tabs[1].onStateChange += tabGuildCreateDelegate;

        MenuObject.Instance.onClanCreate += On_ClanCreateOK;
        MenuObject.Instance.onClanRequestPass += On_ClanCreateOK;

        InputManager.Instance.Register(IBackDelegate);
    }

    void OnDestroy()
    {
        MenuObject.Instance.onClanCreate -= On_ClanCreateOK;
        MenuObject.Instance.onClanRequestPass -= On_ClanCreateOK;

        InputManager.Instance.UnRegister(IBackDelegate);
    }

    void tabGuildJoinDelegate(bool val)
    {
        if (val)
        {
            // The tabs never deactivate a subpanel. The unused one is moved far off-screen to
            // (-7000, -7000), so both stay active.
            m_GuildJoinPanel.gameObject.transform.localPosition = new Vector3(0, 0, -1);
            m_GuildCreatePanel.gameObject.transform.localPosition = new Vector3(-7000, -7000, -1);
            // Only the join panel's scroll position is reset when its tab is selected.
            m_GuildJoinPanel.PanelResetPosition();
        }
    }

    void tabGuildCreateDelegate(bool val)
    {
        if (val)
        {
            m_GuildJoinPanel.gameObject.transform.localPosition = new Vector3(-7000, -7000, -1);
            m_GuildCreatePanel.gameObject.transform.localPosition = new Vector3(0, 0, -1);
        }
    }

    void On_ClanCreateOK()
    {
        PanelManagerCtrl.BringIn("GuildHome_Panel", SwitchType.None);
    }
    
    void CancelDelegate(GameObject obj)
    {
        IBackDelegate();
    }

    void IBackDelegate()
    {
        PanelManagerCtrl.BringIn("Home_Panel", SwitchType.None);
    }
}
