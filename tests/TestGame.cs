extern alias server;
using System;
using System.Net;
using System.Net.Sockets;

// The game as a player starts it for the tests: the server stand-in in this process, and the player logged in as a
// new guest who has named the character and played the tutorial battle.
public static class TestGame
{
    static bool s_ServerStarted;
    static Player s_Player;

    // The player on the start screen, with the server stand-in running; a new guest's, or that of the PlayerPrefs file given.
    public static Player Start(string prefs = null)
    {
        if (!s_ServerStarted)
        {
            // The game keeps the game server's port in a short, so the test picks one below 32768.
            server::Program.Start(new[] { "--http-port", "0", "--tcp-port", FreePortBelow32768().ToString() });
            Environment.SetEnvironmentVariable("UNITY_HOST_MAP", "*=127.0.0.1:" + server::Program.HttpPort);
            s_ServerStarted = true;
        }
        // Without a prefs file, a new temporary file makes each start a new guest.
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".json"));
        // one game per process: the last player's objects kept across scenes (CS_Main and its connection among them) go first
        foreach (UnityEngine.GameObject root in UnityEngine.Engine.Roots) UnityEngine.Object.Destroy(root);
        UnityEngine.Engine.Step(0f);
        // and the player model a new process starts without (the last guest's cards, lent cards ...)
        typeof(PlayerInfomation).GetField("s_Instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        s_Player = new Player();
        s_Player.Start();
        return s_Player;
    }

    // A new guest of that name on the home screen.
    public static Player AtHome(string name)
    {
        Player player = Start();
        Until(player, "== ServerList_Dlg", "click m_StartUpBtn", "click m_GuestLoginBtn");
        Until(player, "== FirstLogin_Panel", "click 1");
        Until(player, "== Ingame_Panel", "type m_Input " + name, "click m_SendBtn");
        WinTutorial(player);
        Until(player, "== Home_Panel", "click m_SkipBtn");
        player.Wait(0.5f);   // the home screen's scripts start (the lobby's buildings are tapped through them)
        return player;
    }

    // The tutorial battle has no Auto: its heroes are summoned by hand, and the win goes straight to the story (Plot_Dlg).
    public static string WinTutorial(Player player)
    {
        return Until(player, "== Plot_Dlg", "click m_PlayerItems0/m_Btn", "wait 3", "click m_PlayerItems1/m_Btn", "wait 3", "click m_PlayerItems2/m_Btn");
    }

    // A tap on a lobby building, as the player's tap: through MoveUI and the lobby camera's raycast.
    public static void TapBuilding(int id)
    {
        // Uses the player of the last Start.
        s_Player.Run("tap " + id);
    }

    public static string Do(Player player, params string[] commands)
    {
        foreach (string command in commands) player.Run(command);
        return player.Show();
    }

    // the text the client shows for a server's error code
    public static string Refusal(int error)
    {
        return EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(error));
    }

    // Carries out the commands, then runs the game until the screen shows the text (a minute of game time at most).
    public static string Until(Player player, string text, params string[] commands)
    {
        string screen = Do(player, commands);
        // At most 120 checks, 0.5 s apart. The last screen is returned even if the text never
        // appeared, so callers assert on it.
        for (float t = 0; t < 60 && !screen.Contains(text); t += 0.5f)
        {
            player.Wait(0.5f);
            screen = player.Show();
        }
        return screen;
    }

    static int FreePortBelow32768()
    {
        // The start depends on the process, within 27000 to 30999: pid 12345 starts at 27345. The
        // search moves up until a port binds.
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
