/*
 * Holds one agent: SetAgent parents it under the holder and clears flickIgnore.
 */
using UnityEngine;

public class SpawnPointUnity : MonoBehaviour
{
    [SerializeField] private Transform m_Holder;
    public bool flickIgnore;

    private AgentUnity m_Agent;

    public AgentUnity Agent
    {
        get { return m_Agent; }
    }

    void Start()
    {
        // Falls back to this transform when no holder is assigned.
        if (m_Holder == null)
        {
            m_Holder = this.transform;
        }
    }

    public void SetAgent(AgentUnity _ag)
    {
        m_Agent = _ag;
        _ag.transform.parent = m_Holder;
        flickIgnore = false;
    }
}
