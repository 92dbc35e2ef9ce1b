using UnityEngine;
using LogicModule;

/// <summary>
/// A team-skill button of the battle HUD: the skill's name, level, energy cost and cooldown. A click casts it
/// when it can be used (GameUI names it), else GameUI shows the not-ready hint.
/// </summary>
public class IngameSkillItem : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_Btn;
    [SerializeField]
    private NGUILabel m_NameText;
    [SerializeField]
    private NGUILabel m_LevelText;
    [SerializeField]
    private NGUILabel m_CostText;
    [SerializeField]
    private NGUISlider m_Cooldown;

    private CommandTeamSkill m_Command;

    void Start()
    {
        m_Btn.AddClickDelegate(ClickDelegate);
    }

    void Update()
    {
        if (m_Command == null)
            return;
        m_Cooldown.sliderValue = (float)m_Command.cooldown / m_Command.cooldownMax;
        m_LevelText.text = m_Command.skillLevel.ToString();
        m_CostText.text = m_Command.costEnergy.ToString();
    }

    public void Set(CommandTeamSkill command)
    {
        m_Command = command;
        m_NameText.text = DataManager.Instance.SkillData[command.id].Name;
    }

    void ClickDelegate(GameObject tObj)
    {
        if (m_Command.CanUse())
        {
            m_Command.Do();
            GameUI.instance.ShowSkillUse(m_Command.id);
        }
        else
        {
            GameUI.instance.ShowSkillHint();
        }
    }
}
