using UnityEngine;
using LogicModule;

/// <summary>
/// A summon button of the battle HUD (Ingame_Panel): one card of the player's team with its energy cost, its cooldown
/// and, on the Lost Island, the summons left. A click summons the card while its command can be used.
/// </summary>
public class IngameCardItem : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_Btn;
    [SerializeField]
    private PlayerIconItem m_Icon;
    [SerializeField]
    private NGUILabel m_CostText;
    [SerializeField]
    private NGUILabel m_RemainText;
    [SerializeField]
    private NGUISlider m_Cooldown;

    public CommandSummon Command { get; private set; }

    void Start()
    {
        m_Btn.AddClickDelegate(ClickDelegate);
    }

    void Update()
    {
        if (Command == null)
            return;
        m_Cooldown.sliderValue = (float)Command.cooldown / Command.cooldownMax;
        m_RemainText.text = Command.remainNum < 9999 ? Command.remainNum.ToString() : string.Empty;
        m_Btn.isEnabled = Command.CanUse();
    }

    public void Set(CommandSummon command)
    {
        Command = command;
        m_Icon.Set(command.id);
        m_CostText.text = command.costEnergy.ToString();
    }

    void ClickDelegate(GameObject tObj)
    {
        if (Command.CanUse())
        {
            Command.Do();
        }
    }
}
