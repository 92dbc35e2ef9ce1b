using UnityEngine;
using LogicModule;

/// <summary>
/// A link-summon button of the battle HUD: a linked card, ready once the cards it joins stand on the field
/// and the team has its energy; a click summons it.
/// </summary>
public class IngameLinkItem : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_Btn;
    [SerializeField]
    private PlayerIconItem m_Icon;
    [SerializeField]
    private NGUILabel m_CostText;

    private CommandLink m_Command;

    void Start()
    {
        m_Btn.AddClickDelegate(ClickDelegate);
    }

    void Update()
    {
        if (m_Command != null)
        {
            m_Btn.isEnabled = m_Command.CanUse();
        }
    }

    public void Set(CommandLink command)
    {
        m_Command = command;
        m_Icon.Set(command.id);
        m_CostText.text = command.costEnergy.ToString();
    }

    void ClickDelegate(GameObject tObj)
    {
        if (m_Command.CanUse())
        {
            m_Command.Do();
        }
    }
}
