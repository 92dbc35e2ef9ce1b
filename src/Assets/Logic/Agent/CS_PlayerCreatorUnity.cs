/*
 * Instantiates the Agent prefab from Resources, binds it to the given logic agent, adds a health
 * bar when GameUI exists, and returns the component.
 */
using LogicModule;
using UnityEngine;

public class PlayerCreatorUnity : MonoBehaviour
{
    public static AgentUnity CreateAgent(Agent _ag)
    {
        GameObject agent = Instantiate(Resources.Load("Prefabs/Agent")) as GameObject;
        agent.name = _ag.ToString();
        AgentUnity agSC = agent.GetComponent<AgentUnity>();
        agSC.Set(_ag);
        if (GameUI.instance != null)
        {
            GameUI.instance.CreateHealthBar(agSC);
             
        }
        // Team 1 agents are yawed 180 degrees.
        if (_ag.teamId == 1)
        {
            agSC.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        return agSC;
    }
}
