/*
 * Acts as a scene-wide front for login, payment and tracking calls. Awake stores the component in
 * the static Instance and creates a ChargeWeb handler. Every public method or property then
 * forwards to that handler, and falls back to a default value or does nothing when no handler
 * exists. ChargeWeb reaches back through Instance to run its coroutines and to store the game
 * server address it receives, so Awake must run before any handler call.
 */
using UnityEngine;

public class ChargeManager : MonoBehaviour
{
    public static ChargeManager Instance = null;
    /// <summary>
    /// Filled in by ChargeWeb.Links from the host:port text the login server returns, and read when
    /// the game socket connects.
    /// </summary>
    public string ServerIP = "";
    public short ServerPort = 0;
    public CS_Main.OnPongDelegate RequestTokenFailedCall;
    private ChargeHandler m_Handler = null;

    #region INTERFACE
    public bool ShowLogin
    {
        get { return null != m_Handler ? m_Handler.ShowLogin : true; }
    }
    public string CurrencyName
    {
        get { return null != m_Handler ? m_Handler.CurrencyName : ""; }
    }
    public string LoginURL
    {
        get { return null != m_Handler ? m_Handler.LoginURL : ""; }
    }
    #endregion

    void Awake()
    {
        // Instance is assigned before the handler is built, because the handler starts its
        // coroutines through it.
        Instance = this;
        // web login
        m_Handler = new ChargeWeb();
        if (null != m_Handler)
        {
            m_Handler.Init();
        }
    }

    // LOGIN
    public string GetDefaultName()
    {
        return null != m_Handler ? m_Handler.DefaultNickName : "";
    }
    public void SelectServer(int id)
    {
        if (null != m_Handler)
        {
            m_Handler.SelectServer(id);
        }
    }
    public void ReConnect()
    {
        if (null != m_Handler)
        {
            m_Handler.ReConnect();
        }
        // Runs after the handler call, which only begins network work, so local notifications are
        // reset when a reconnect or server login starts rather than when it finishes.
        NotificationManager.ResetLocalNotifications();
    }
    public void Login()
    {
        if (null != m_Handler)
        {
            m_Handler.Login();
        }
    }
    public void LoginServer()
    {
        if (null != m_Handler)
        {
            m_Handler.LoginServer();
        }
        NotificationManager.ResetLocalNotifications();
    }
    public void LogOut()
    {
        if (null != m_Handler)
        {
            m_Handler.LogOut();
        }
    }
    // CHARGE
    public void Charge(int id)
    {
        if (null != m_Handler)
        {
            m_Handler.Charge(id);
        }
    }
    public void ShowCharge(bool show)
    {
        if (null != m_Handler)
        {
            m_Handler.ShowCharge(show);
        }
    }
    public void ShowCommunity()
    {
        if (null != m_Handler)
        {
            m_Handler.ShowCommunity();
        }
    }
    public void UpgradeGuest()
    {
        if (null != m_Handler)
        {
            m_Handler.UpgradeGuest();
        }
    }
    public void WebMessage(string _msg)
    {
        if (null != m_Handler)
        {
            m_Handler.WebMessage(_msg);
        }
    }
    public void InitPost()
    {
        if (null != m_Handler)
        {
            m_Handler.InitPost();
        }
    }
    public void PostMessage(string type , params object[] par)
    {
        if (null != m_Handler)
        {
            m_Handler.PostMessage(type, par);
        }
    }
}
