using UnityEngine;

// The first scene's network host: owns the comm module, hands on its received packets every frame
// and keeps the link alive with Ping; a Ping left unanswered for a whole interval counts as a lost connection.
public class CS_Main : MonoBehaviour
{
    public delegate void OnPongDelegate();

    public static CS_Main Instance = null;
    public CommModule g_commModule = new CommModule();

    private const float PING_INTERVAL = 30.0f;
    private float m_PingTime = 0.0f;
    private bool m_WaitPong = false;

    void Awake()
    {
        Instance = this;
        m_PingTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        g_commModule.Update();
        if (false == g_commModule.Connected)
        {
            m_PingTime = Time.realtimeSinceStartup;
            m_WaitPong = false;
            return;
        }
        if (Time.realtimeSinceStartup - m_PingTime < PING_INTERVAL)
        {
            return;
        }
        if (m_WaitPong)
        {
            LogManager.Log_Error("no pong from server");
            g_commModule.Shutdown();
            MenuObject.Instance.On_LogOutGame();
            return;
        }
        m_PingTime = Time.realtimeSinceStartup;
        m_WaitPong = g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Ping());
    }

    public void OnPong()
    {
        m_WaitPong = false;
    }

    void OnDestroy()
    {
        g_commModule.Shutdown();
    }
}
