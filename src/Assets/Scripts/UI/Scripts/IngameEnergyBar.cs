using UnityEngine;
using LogicModule;

/// <summary>
/// The battle HUD's energy bar: the player's team energy out of Team.EnergyMax. Its thumb ("_thumb") is where
/// GameUI flies the energy the team gets.
/// </summary>
public class IngameEnergyBar : MonoBehaviour
{
    [SerializeField]
    private NGUISlider m_Slider;
    [SerializeField]
    private NGUILabel m_EnergyText;
    [SerializeField]
    private Transform _thumb;

    void Update()
    {
        if (MainGameUnity.instance == null || MainGameUnity.instance.game.teams == null)
            return;
        Team team = MainGameUnity.instance.game.teams[MainGameUnity.instance.game.myTeamID];
        m_Slider.sliderValue = (float)team.energy / Team.EnergyMax;
        m_EnergyText.text = team.energy.ToString();
    }
}
