using UnityEngine;

/// <summary>
/// SettlementData_Dlg: the numbers of the boss battle just ended (Data in BossEnd_Dlg): the boss's health at the start
/// and at the end, and the damage done.
/// </summary>
public class Panel_SettlementData : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_StartHealth;
    [SerializeField]
    private NGUILabel m_EndHealth;
    [SerializeField]
    private NGUILabel m_Damage;
    [SerializeField]
    private XUIButton m_CloseBtn;

    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);

        long startHealth = MainGameUnity.instance.game.bossStartHealth;
        long endHealth = MainGameUnity.instance.game.bossEndHealth;
        m_StartHealth.text = startHealth.ToString();
        m_EndHealth.text = endHealth.ToString();
        m_Damage.text = (startHealth - endHealth).ToString();
    }

    void CloseDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
