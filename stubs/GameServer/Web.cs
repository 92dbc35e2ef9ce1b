// Stand-in for the game's web servers (version check, login, server list, billing): a small HTTP server
// taking the form fields the client POSTs, answering in the shapes ChargeWeb and CheckDataResPack read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

public static class Web
{
    public const int ServerID = 1;

    public static int Listen(int port)
    {
        TcpListener listener = new TcpListener(IPAddress.Parse(Program.Host), port);
        listener.Start();
        Thread accept = new Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        });
        accept.IsBackground = true;
        accept.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    private static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            try
            {
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
                int length = 0;
                string line;
                while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                {
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
                }
                char[] body = new char[length];
                int read = 0;
                while (read < length)
                {
                    int n = reader.Read(body, read, length - read);
                    if (n <= 0) break;
                    read += n;
                }
                Dictionary<string, string> form = new Dictionary<string, string>();
                foreach (string pair in new string(body, 0, read).Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = pair.Split('=', 2);
                    form[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : string.Empty;
                }
                string path = request.Length > 1 ? request[1].Split('?')[0] : "/";
                string answer;
                lock (World.Lock) answer = Answer(path, form);
                Console.WriteLine("http: {0} -> {1}", path, answer ?? "404");
                byte[] content = Encoding.UTF8.GetBytes(answer ?? "not found");
                byte[] head = Encoding.ASCII.GetBytes(string.Format(
                    "HTTP/1.1 {0}\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n",
                    answer == null ? "404 Not Found" : "200 OK", content.Length));
                stream.Write(head, 0, head.Length);
                stream.Write(content, 0, content.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine("http: " + e.Message);
            }
        }
    }

    private static string Field(Dictionary<string, string> form, string name)
    {
        string v;
        return form.TryGetValue(name, out v) ? v : string.Empty;
    }

    private static string Answer(string path, Dictionary<string, string> form)
    {
        switch (path)
        {
            case "/version.php":
                return Tables.VersionAccepted(Field(form, "Ver")) ? "true" : "false";
            case "/get_api_address.php":
                return Tables.VersionAccepted(Field(form, "version"))
                    ? "http://" + Program.Host + ":" + Program.HttpPort : "INVALID_VERSION";
            case "/game_login.php":
                if (Field(form, "plat") != "lornerio") return State("validate_failed");   // a Facebook token cannot be checked here
                Account account = World.ByName(Field(form, "account"));
                if (account == null || account.Guest) return State("no_account");
                if (account.Password != Field(form, "password")) return State("password_error");
                return LoggedIn(account);
            case "/game_guest_create.php":
                return World.Register(null, string.Empty, true).Name;
            case "/game_guest_login.php":
                Account guest = World.ByName(Field(form, "account"));
                return guest == null || !guest.Guest ? State("no_account") : LoggedIn(guest);
            case "/message.php":
                Account user = World.ByUid(Field(form, "uid"));
                bool valid = user != null && user.Token.Length > 0 && user.Token == Field(form, "token")
                    && Field(form, "server") == ServerID.ToString();
                return Json(new Dictionary<string, object> {
                    { "merge", "0" }, { "server_info", valid ? Program.Host + ":" + Program.TcpPort : "Timeout" } });
            case "/charge_googleplay.php":
                return "fail";   // billing stands in unpaid
        }
        return null;
    }

    private static string State(string state)
    {
        return Json(new Dictionary<string, object> { { "state", state } });
    }

    // the account's uid, a new token for the game server, and the server list with the account's character on it
    private static string LoggedIn(Account a)
    {
        Dictionary<string, object> role = new Dictionary<string, object>();
        if (a.Player != null) role["nickname"] = a.Player.Nickname;
        Dictionary<string, object> server = new Dictionary<string, object> {
            { "id", ServerID }, { "name", Program.ServerName }, { "state", 1 }, { "role", Json(role) } };
        return Json(new Dictionary<string, object> {
            { "state", "success" }, { "uid", a.Uid.ToString() }, { "token", World.NewToken(a) }, { "server", new[] { server } } });
    }

    private static string Json(object value)
    {
        return JsonSerializer.Serialize(value);
    }
}
