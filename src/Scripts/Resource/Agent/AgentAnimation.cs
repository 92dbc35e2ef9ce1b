using UnityEngine;

/// <summary>
/// Sits on an agent's model and ties the model to its agent (AgentUnity.SetModel), for the model's animation events.
/// </summary>
public class AgentAnimation : MonoBehaviour
{
    private AgentUnity m_Agent;

    public void SetAgent(AgentUnity agent)
    {
        m_Agent = agent;
    }
}
