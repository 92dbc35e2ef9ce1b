/*
 * These tests drive the game's managers frame by frame through Engine.Step, with a loopback
 * TcpListener standing in for the game server or the update web server. Each test adds the manager
 * components it needs to one shared holder object. Most tests wait on a condition with FramesUntil
 * and then assert. Dispose shuts down any CS_Main connection and destroys the holder. It then
 * steps one frame so the destroy is carried out before the next test.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The game's managers: a RequestTool request on the wire, a scene switch through UIManager, the patch check,
// ResourceManager's count of who holds a texture.
public class ManagerTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new class instance per test, so each test gets a fresh holder.
    /// </summary>
    private readonly GameObject m_Main = new GameObject("Managers");

    public ManagerTests()
    {
        // Kept across level loads so the scene switch in LoadSceneEndsInTheNamedScene does not
        // destroy the managers it relies on.
        UnityEngine.Object.DontDestroyOnLoad(m_Main);
    }

    public void Dispose()
    {
        // Only tests that added CS_Main have an instance; its connection is closed before the
        // holder goes.
        if (CS_Main.Instance != null)
        {
            CS_Main.Instance.g_commModule.Shutdown();
        }
        UnityEngine.Object.Destroy(m_Main);
        Engine.Step(0.02f);
    }

    /// <summary>
    /// At most 500 frames of 0.02 s with a 10 ms sleep each, so about 5 s of real time. On timeout
    /// it returns quietly and the assertions that follow fail instead.
    /// </summary>
    private static void FramesUntil(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            Engine.Step(0.02f);
            Thread.Sleep(10);
        }
    }

    [Fact]
    public void ReadMailMarksTheMailReadAndSendsOpenMail()
    {
        // Port 0 lets the system pick a free port, read back from LocalEndpoint.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        m_Main.AddComponent<MenuObject>();
        m_Main.AddComponent<ChargeManager>();
        m_Main.AddComponent<CS_Main>();
        PlayerInfomation.Instance.UserName = "mail-reader";
        CS_Main.Instance.g_commModule.Connect("127.0.0.1", (short)((IPEndPoint)listener.LocalEndpoint).Port);
        Socket server = listener.AcceptSocket();
        FramesUntil(() => CS_Main.Instance.g_commModule.Connected);
        // the login request the connection starts with
        byte[] login = ProtocolGame_SendRequest.RequestToken("mail-reader", PlayerInfomation.Instance.UserType).ToArray();
        FramesUntil(() => server.Available >= login.Length);
        server.Receive(new byte[login.Length]);

        SMailInfo mail = new SMailInfo();
        mail.id = 77;
        mail.state = new EMailState(EMailState.eMailState_Unread);
        RequestTool.Request_ReadMail(mail);

        // Built by the same sender, so the bytes on the wire must match in both length and
        // content.
        byte[] expected = ProtocolGame_SendRequest.OpenMail(77).ToArray();
        FramesUntil(() => server.Available >= expected.Length);
        byte[] sent = new byte[expected.Length];
        Assert.Equal(expected.Length, server.Receive(sent));
        Assert.Equal(expected, sent);
        Assert.Equal(EMailState.eMailState_Read, mail.state.Get());
        server.Close();
        listener.Stop();
    }

    [Fact]
    public void LoadSceneEndsInTheNamedScene()
    {
        m_Main.AddComponent<UIManager>();
        UIManager.LoadScene("Menu_Login");
        // Waits for both the level name and the loading screen being ready to hide, so the scene's
        // objects exist.
        FramesUntil(() => Application.loadedLevelName == "Menu_Login" && UIManager.CanHideLoad());

        Assert.Equal("Menu_Login", Application.loadedLevelName);
        Assert.Equal("Menu_Login", UIManager.currentScene);
        Assert.NotNull(GameObject.Find("UI Root").GetComponent<Scene_Login>());
        // UI Root is not under the kept holder, so it is destroyed here to keep it out of later
        // tests.
        UnityEngine.Object.Destroy(GameObject.Find("UI Root"));
    }

    // A texture set on an object that is not active yet is counted once, so it is unloaded when the object goes.
    [Fact]
    public void ATextureLoadedBeforeItsObjectIsActiveIsUnloadedWhenTheObjectGoes()
    {
        GameObject icon = new GameObject("Icon");
        icon.SetActive(false);
        NGUITexture texture = icon.AddComponent<NGUITexture>();
        // Loaded while the object is inactive. Activating it and stepping a frame must not count
        // the texture a second time.
        ResourceManager.LoadTexture(texture, "Icon_Unloaded");
        icon.SetActive(true);
        Engine.Step(0.02f);
        UnityEngine.Object.Destroy(icon);
        Engine.Step(0.02f);

        NGUITexture again = new GameObject("Again").AddComponent<NGUITexture>();
        ResourceManager.LoadTexture(again, "Icon_Unloaded");
        // A different instance shows the first texture was unloaded when its only holder was
        // destroyed, not kept in the cache.
        Assert.NotSame(texture.mainTexture, again.mainTexture);
        UnityEngine.Object.Destroy(again.gameObject);
    }

    [Fact]
    public void PatchWithNothingToPatchCallsItsDoneDelegates()
    {
        // the update server: this client's version is current
        TcpListener web = new TcpListener(IPAddress.Loopback, 0);
        web.Start();
        string request = null;
        Thread answer = new Thread(() =>
        {
            try
            {
                using (Socket client = web.AcceptSocket())
                {
                    byte[] buffer = new byte[4096];
                    string text = string.Empty;
                    // Reads until the form field shows up, since the body can arrive after the
                    // headers; a closed connection ends the loop.
                    while (!text.Contains("Ver="))
                    {
                        int n = client.Receive(buffer);
                        if (n <= 0) break;
                        text += Encoding.ASCII.GetString(buffer, 0, n);
                    }
                    request = text;
                    // The body "true" is what the client reads as "version is current".
                    client.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: 4\r\nConnection: close\r\n\r\ntrue"));
                }
            }
            catch (SocketException)
            {
            }
        });
        answer.IsBackground = true;
        answer.Start();
        // The variable is process-wide, so its old value is restored in finally.
        string hostMap = Environment.GetEnvironmentVariable("UNITY_HOST_MAP");
        Environment.SetEnvironmentVariable("UNITY_HOST_MAP", "updates.example=127.0.0.1:" + ((IPEndPoint)web.LocalEndpoint).Port);
        try
        {
            PatchManager patch = m_Main.AddComponent<PatchManager>();
            int done = 0;
            PatchManager.AddPatchDoneDelegate(() => done++);
            patch.Sync();
            Assert.True(patch.syncing);
            FramesUntil(() => patch.patchFinished);

            Assert.True(patch.patchFinished);
            Assert.False(patch.patchError);
            Assert.Equal(1, done);
            Assert.Contains("POST /version.php", request);
            // The form body is URL-encoded, so the version is compared in that form.
            Assert.Contains("Ver=" + WebUtility.UrlEncode(CheckDataResPack.VERSION_CODE), request);
        }
        finally
        {
            Environment.SetEnvironmentVariable("UNITY_HOST_MAP", hostMap);
            answer.Join(2000);
            web.Stop();
        }
    }
}
