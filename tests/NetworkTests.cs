/*
 * Runs CS_Main's comm module against a loopback TcpListener that plays the game server. The
 * constructor points ChargeManager's server address at the listener's free port. Each test then
 * connects and checks one of four things: the login bytes on the wire, when a reply is delivered,
 * or the event raised on refusal or on a lost connection. Dispose shuts the module, stops the
 * listener and steps a frame so the Destroy takes effect.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The network host (CS_Main + its comm module) against a TCP listener standing in for the game server.
public class NetworkTests : IDisposable
{
    private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
    private readonly GameObject m_Main = new GameObject("Main");

    public NetworkTests()
    {
        m_Main.AddComponent<MenuObject>();
        m_Main.AddComponent<ChargeManager>();
        m_Main.AddComponent<CS_Main>();
        PlayerInfomation.Instance.UserName = "guest-7";
        m_Listener.Start();
        ChargeManager.Instance.ServerIP = "127.0.0.1";
        // Port 0 above lets the OS pick a free port; the cast to short matches what Connect takes.
        ChargeManager.Instance.ServerPort = (short)((IPEndPoint)m_Listener.LocalEndpoint).Port;
    }

    public void Dispose()
    {
        CS_Main.Instance.g_commModule.Shutdown();
        m_Listener.Stop();
        UnityEngine.Object.Destroy(m_Main);
        Engine.Step(0.02f);
    }

    private static void FramesUntil(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            Engine.Step(0.02f);
            Thread.Sleep(10);
        }
    }

    // connects as ChargeWeb does; the login goes on with RequestToken (no HTTP token held)
    private Socket ConnectAndReadLogin()
    {
        CS_Main.Instance.g_commModule.Connect(ChargeManager.Instance.ServerIP, ChargeManager.Instance.ServerPort);
        Socket server = m_Listener.AcceptSocket();
        byte[] expected = ProtocolGame_SendRequest.RequestToken("guest-7", PlayerInfomation.Instance.UserType).ToArray();
        // Compares with RequestToken's own bytes, so the test holds whatever that request's
        // encoding is.
        FramesUntil(() => server.Available >= expected.Length);
        byte[] sent = new byte[expected.Length];
        Assert.Equal(expected.Length, server.Receive(sent));
        Assert.Equal(expected, sent);
        return server;
    }

    [Fact]
    public void ConnectSendsTheLoginRequestWhole()
    {
        Socket server = ConnectAndReadLogin();
        // Nothing beyond the login may follow within 200 ms, so the request went out once and
        // whole.
        Thread.Sleep(200);
        Assert.Equal(0, server.Available);
    }

    [Fact]
    public void ReplyReachesItsCallbackOnTheNextFrame()
    {
        Socket server = ConnectAndReadLogin();
        ProtocolParser reply = new ProtocolParser();
        reply.WriteInt(0);
        reply.WriteShort(0);
        reply.WriteInt(2117633033); // On_RequestTokenResult
        reply.WriteInt(0); // EServerErrorType SE_OK
        reply.WriteString("token-42");
        // Writes the body length at offset 0: all bytes minus the 6-byte header of an int length
        // and a short.
        reply.Patch(reply.get_used_size() - 6, 0);
        server.Send(reply.ToArray());

        Thread.Sleep(500);
        // Half a second after sending, the token is still unset: the reply is only handed on
        // during a frame, which the Engine.Step below provides.
        Assert.NotEqual("token-42", PlayerInfomation.Instance.LoginToken);
        Engine.Step(0.02f);
        Assert.Equal("token-42", PlayerInfomation.Instance.LoginToken);
    }

    [Fact]
    public void RefusedConnectionRaisesConnectServerFailed()
    {
        bool failed = false;
        MenuObject.Instance.onConnectServerFailed += () => failed = true;
        // Stopping the listener first makes the connect be refused.
        m_Listener.Stop();
        CS_Main.Instance.g_commModule.Connect(ChargeManager.Instance.ServerIP, ChargeManager.Instance.ServerPort);
        FramesUntil(() => failed);
        Assert.True(failed);
    }

    [Fact]
    public void LostConnectionLogsOutOfTheGame()
    {
        bool loggedOut = false;
        MenuObject.Instance.onLogOut += () => loggedOut = true;
        Socket server = ConnectAndReadLogin();
        server.Close();
        FramesUntil(() => loggedOut);
        Assert.True(loggedOut);
    }
}
