extern alias server;
using System;
using System.Net;
using System.Net.Sockets;

// The game as a player starts it for the tests: the server stand-in in this process, and the player logged in as a
// new guest who has named the character and played the tutorial battle.
public static class TestGame
{
    static bool s_ServerStarted;

    // The player on the start screen, with the server stand-in running.
    public static Player Start()
    {
        if (!s_ServerStarted)
        {
            // The game keeps the game server's port in a short, so the test picks one below 32768.
            server::Program.Start(new[] { "--http-port", "0", "--tcp-port", FreePortBelow32768().ToString() });
            Environment.SetEnvironmentVariable("UNITY_HOST_MAP", "*=127.0.0.1:" + server::Program.HttpPort);
            s_ServerStarted = true;
        }
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".json"));
        Player player = new Player();
        player.Start();
        return player;
    }

    // A new guest of that name on the home screen.
    public static Player AtHome(string name)
    {
        Player player = Start();
        Do(player, "click m_StartUpBtn", "wait 1", "click m_GuestLoginBtn", "wait 2", "click 1", "wait 2", "type m_Input " + name, "click m_SendBtn", "wait 5");
        Do(player, "click m_PlayerItems0/m_Btn", "click m_AutoBtn", "wait 30", "click m_ChestBtn", "wait 10", "click m_SkipBtn", "wait 5");
        return player;
    }

    public static string Do(Player player, params string[] commands)
    {
        foreach (string command in commands) player.Run(command);
        return player.Show();
    }

    static int FreePortBelow32768()
    {
        for (int port = 27000 + Environment.ProcessId % 4000; ; port++)
        {
            try
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, port);
                probe.Start();
                probe.Stop();
                return port;
            }
            catch (SocketException)
            {
            }
        }
    }
}
