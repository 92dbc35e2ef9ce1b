extern alias server;
using System;
using Xunit;

// The start as a new player makes it: the player builds the first scene, and a new guest logs in against the
// server stand-in, names the character, plays the tutorial battle and reaches the home screen.
public class StartTests
{
    [Fact]
    public void NewGuestLogsInThroughTheTutorialBattleToTheHomeScreen()
    {
        // The game keeps the game server's port in a short, so the test picks one below 32768.
        server::Program.Start(new[] { "--http-port", "0", "--tcp-port", FreePortBelow32768().ToString() });
        Environment.SetEnvironmentVariable("UNITY_HOST_MAP", "*=127.0.0.1:" + server::Program.HttpPort);
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".json"));
        Player player = new Player();
        player.Start();
        player.Run("click m_StartUpBtn");
        player.Run("click m_GuestLoginBtn");
        player.Wait(2);
        Assert.Contains("== ServerList_Dlg", player.Show());
        player.Run("click 1");
        player.Wait(2);
        Assert.Contains("== FirstLogin_Panel", player.Show());
        player.Run("type m_Input ab");
        player.Run("click m_SendBtn");
        Assert.Contains("The name is too short.", player.Show());
        player.Run("click m_OkBtn");
        player.Run("type m_Input NewHero");
        player.Run("click m_SendBtn");
        player.Wait(5);
        Assert.Contains("== Ingame_Panel", player.Show());
        player.Run("click m_PlayerItems0/m_Btn");
        player.Run("click m_AutoBtn");
        player.Wait(30);
        player.Run("click m_ChestBtn");
        player.Wait(10);
        player.Run("click m_SkipBtn");
        player.Wait(5);
        string home = player.Show();
        Assert.Contains("== Home_Panel", home);
        Assert.Contains("NewHero", home);
        Assert.Contains("Lv.1", home);
        Assert.Contains("500", home);
    }

    static int FreePortBelow32768()
    {
        for (int port = 27000 + Environment.ProcessId % 4000; ; port++)
        {
            try
            {
                System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, port);
                probe.Start();
                probe.Stop();
                return port;
            }
            catch (System.Net.Sockets.SocketException)
            {
            }
        }
    }
}
