// Stand-in for the game's servers: the entry point and its settings (ports, data folder, registered accounts).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

// Some wire-type files name this namespace without using it.
namespace UnityEngine
{
}

public static class Program
{
    public const string Host = "127.0.0.1";

    public static int HttpPort;
    public static int TcpPort;
    public static string ServerName;

    public static int Main(string[] args)
    {
        try
        {
            Start(args);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
            return 2;
        }
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    // Settings: --http-port N, --tcp-port N (0 = any free port), --data DIR (the shipped tables),
    // --accounts name:password,... (accounts game_login.php knows), --server-name NAME.
    // Each one may also come from the environment: GAMESERVER_HTTP_PORT, GAMESERVER_TCP_PORT, GAMESERVER_DATA,
    // GAMESERVER_ACCOUNTS, GAMESERVER_SERVER_NAME. Arguments win. Start returns once both ports listen.
    public static void Start(string[] args)
    {
        Dictionary<string, string> settings = new Dictionary<string, string>();
        foreach (string key in new[] { "http-port", "tcp-port", "data", "accounts", "server-name" })
        {
            string env = Environment.GetEnvironmentVariable("GAMESERVER_" + key.Replace('-', '_').ToUpperInvariant());
            if (!string.IsNullOrEmpty(env)) settings[key] = env;
        }
        for (int i = 0; i < args.Length; i += 2)
        {
            if (!args[i].StartsWith("--") || i + 1 == args.Length) throw new ArgumentException("usage: --http-port N --tcp-port N --data DIR --accounts name:password,... --server-name NAME");
            settings[args[i].Substring(2)] = args[i + 1];
        }
        string value;
        Tables.Folder = settings.TryGetValue("data", out value) ? value : Path.Combine(AppContext.BaseDirectory, "Resources");
        ServerName = settings.TryGetValue("server-name", out value) ? value : "Local";
        if (settings.TryGetValue("accounts", out value))
        {
            foreach (string pair in value.Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(':', 2);
                World.Register(kv[0].Trim(), kv.Length > 1 ? kv[1] : string.Empty, false);
            }
        }

        TcpPort = Session.Listen(settings.TryGetValue("tcp-port", out value) ? int.Parse(value) : 7001);
        HttpPort = Web.Listen(settings.TryGetValue("http-port", out value) ? int.Parse(value) : 8080);
        Console.WriteLine("game server stand-in: http http://{0}:{1}/ tcp {0}:{2} data {3} accounts {4}",
            Host, HttpPort, TcpPort, Tables.Folder, World.Names());
    }
}
