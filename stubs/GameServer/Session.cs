// Stand-in for the game's servers: the TCP side. One connection is one Session; each packet
// (int32 length = size-6, int16 0, int32 message id, payload) goes to the handler of its message id.
// A feature adds handlers in its own file: a method of the partial class Session marked [Handles(id)].
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

[AttributeUsage(AttributeTargets.Method)]
public class HandlesAttribute : Attribute
{
    public readonly int Id;
    public HandlesAttribute(int id) { Id = id; }
}

public partial class Session
{
    private static readonly Dictionary<int, MethodInfo> s_Handlers = new Dictionary<int, MethodInfo>();
    private static readonly HashSet<int> s_Unknown = new HashSet<int> { ProtocolGame_METHOD.uMethodID_PushNewUI };   // UI telemetry: ignored
    // the connections open now (under World.Lock), for messages that go to other players
    public static readonly List<Session> Live = new List<Session>();

    private readonly TcpClient m_Client;
    private readonly NetworkStream m_Stream;
    public Account Account;
    public Player Player { get { return Account == null ? null : Account.Player; } }

    public static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

    static Session()
    {
        foreach (MethodInfo m in typeof(Session).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            HandlesAttribute h = m.GetCustomAttribute<HandlesAttribute>();
            if (h != null) s_Handlers.Add(h.Id, m);
        }
    }

    public static int Listen(int port)
    {
        TcpListener listener = new TcpListener(IPAddress.Parse(Program.Host), port);
        listener.Start();
        Thread accept = new Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread t = new Thread(() => new Session(client).Run());
                t.IsBackground = true;
                t.Start();
            }
        });
        accept.IsBackground = true;
        accept.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    private Session(TcpClient client)
    {
        m_Client = client;
        m_Stream = client.GetStream();
    }

    private void Run()
    {
        Console.WriteLine("tcp: connected " + m_Client.Client.RemoteEndPoint);
        lock (World.Lock) Live.Add(this);
        try
        {
            byte[] header = new byte[6];
            while (ReadFully(header))
            {
                byte[] body = new byte[BitConverter.ToInt32(header, 0)];
                if (body.Length < 4 || !ReadFully(body)) break;
                Packet p = new Packet(body);
                int id = p.ReadInt();
                MethodInfo handler;
                if (s_Handlers.TryGetValue(id, out handler))
                {
                    try
                    {
                        lock (World.Lock) handler.Invoke(this, new object[] { p });
                    }
                    catch (TargetInvocationException e)
                    {
                        Console.WriteLine("tcp: message {0}: {1}", id, e.InnerException);
                    }
                }
                else if (s_Unknown.Add(id))
                {
                    Console.WriteLine("tcp: no handler for message " + id);
                }
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("tcp: " + (e.InnerException ?? e).Message);
        }
        lock (World.Lock) Live.Remove(this);
        m_Client.Close();
        if (Account != null && Account.Session == this) Account.Session = null;
        Console.WriteLine("tcp: closed" + (Account == null ? string.Empty : " (uid " + Account.Uid + ")"));
    }

    private bool ReadFully(byte[] data)
    {
        int read = 0;
        while (read < data.Length)
        {
            int n = m_Stream.Read(data, read, data.Length - read);
            if (n <= 0) return false;
            read += n;
        }
        return true;
    }

    // one message: the header, the id, then what write puts in, in the order its receive callback reads it
    public void Send(int id, Action<Packet> write)
    {
        Packet p = new Packet();
        p.WriteInt(0);
        p.WriteShort(0);
        p.WriteInt(id);
        if (write != null) write(p);
        p.Patch(p.get_used_size() - 6, 0);
        lock (m_Stream) m_Stream.Write(p.ToArray(), 0, p.get_used_size());
    }
}

// A wire struct with every class-typed field that is still null filled with an empty instance,
// so the generated Write methods can write it.
public static class Wire
{
    public static T New<T>() where T : new()
    {
        return (T)Fill(new T(), 0);
    }

    private static object Fill(object o, int depth)
    {
        foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(o) != null) continue;
            if (f.FieldType == typeof(string)) f.SetValue(o, string.Empty);
            else if (f.FieldType.IsClass && depth < 8 && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                f.SetValue(o, Fill(Activator.CreateInstance(f.FieldType), depth + 1));
        }
        return o;
    }
}
