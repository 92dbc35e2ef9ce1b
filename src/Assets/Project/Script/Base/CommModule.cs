/*
 * Keeps the game's TCP link on a background thread and hands everything it learns back to the main
 * thread through a queue of actions. Connect starts the thread; Run connects, posts the new
 * stream, then reads framed packets and posts each body for Dispatch, which offers it to the
 * session parsers in turn. Every posted action is tied to the TcpClient that produced it, so after
 * Shutdown or a new Connect the older connection's queued work does nothing. Sending works only
 * once the main thread has run the action that stores the stream.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;
using ClientCSharp.Logic;

// The game's TCP link to its server (CS_Main.Instance.g_commModule).
// A background thread connects and reads; each packet (int32 length = size-6, int16 0, then message id + payload)
// is queued without its 6-byte header, and Update (run by CS_Main every frame) hands it on on the main thread.
public class CommModule
{
    /// <summary>
    /// m_Client marks the current connection; m_Stream is set only on the main thread, after the
    /// connect has succeeded.
    /// </summary>
    private TcpClient m_Client = null;
    private NetworkStream m_Stream = null;
    private readonly ConcurrentQueue<Action> m_Pending = new ConcurrentQueue<Action>();

    private readonly SessionGameClient m_GameClient = new SessionGameClient();
    private readonly SessionBattleClient m_BattleClient = new SessionBattleClient();
    private readonly SessionShopClient m_ShopClient = new SessionShopClient();
    private readonly SessionLeaderBoardClient m_LeaderBoardClient = new SessionLeaderBoardClient();
    /// <summary>
    /// Built in the constructor because it takes the game client.
    /// </summary>
    private readonly SessionOnlineWarClient m_OnlineWarClient;
    private readonly SessionGuildMystClient m_GuildMystClient = new SessionGuildMystClient();

    public CommModule()
    {
        m_OnlineWarClient = new SessionOnlineWarClient(m_GameClient);
    }

    /// <summary>
    /// Stays false from Connect until the main thread stores the stream, so sends in that gap are
    /// dropped.
    /// </summary>
    public bool Connected
    {
        get { return null != m_Stream; }
    }

    public void Connect(string ip, short port)
    {
        // Clearing m_Client first makes the old connection's queued actions fail their client
        // check.
        Shutdown();
        TcpClient client = new TcpClient();
        m_Client = client;
        // The lambda captures the local client, not the field, so the thread keeps its own
        // connection after m_Client changes. The cast to ushort lets ports above 32767 pass as
        // negative shorts: -25536 gives 40000.
        Thread thread = new Thread(() => Run(client, ip, (ushort)port));
        thread.IsBackground = true;
        thread.Start();
    }

    public void Shutdown()
    {
        if (null != m_Client)
        {
            // Closing the client makes the thread's blocking read fail, so Run leaves its loop;
            // its posted logout is then dropped because m_Client no longer matches.
            m_Client.Close();
        }
        m_Client = null;
        m_Stream = null;
    }

    public bool SendMessage(Packet packet)
    {
        if (null == m_Stream)
        {
            LogManager.Log_Warn("not connected, request dropped");
            return false;
        }
        try
        {
            // Sends only the packet's used bytes; a failed write returns false but leaves the
            // connection in place.
            m_Stream.Write(packet.ToArray(), 0, packet.get_used_size());
            return true;
        }
        catch (Exception e)
        {
            LogManager.Log_Error("send failed: " + e.Message);
            return false;
        }
    }

    public bool SendMessageByGameProtocol(Packet packet)
    {
        return SendMessage(packet);
    }

    public bool SendMessageByBattleProtocol(Packet packet)
    {
        return SendMessage(packet);
    }

    // main thread: runs what the connection thread queued, in order
    public void Update()
    {
        Action action;
        while (m_Pending.TryDequeue(out action))
        {
            try
            {
                // Each action has its own try, so one that throws does not stop the ones queued
                // after it.
                action();
            }
            catch (Exception e)
            {
                LogManager.Log_Error(e.ToString());
            }
        }
    }

    // queued work of a connection that was shut down or replaced is dropped
    private void Post(TcpClient client, Action action)
    {
        m_Pending.Enqueue(() =>
        {
            // The check runs on the main thread when the action runs, not when it is queued.
            if (client == m_Client)
            {
                action();
            }
        });
    }

    private void Run(TcpClient client, string ip, int port)
    {
        NetworkStream stream;
        try
        {
            client.Connect(ip, port);
            stream = client.GetStream();
        }
        catch (Exception e)
        {
            LogManager.Log_Error("connect " + ip + ":" + port + " failed: " + e.Message);
            Post(client, () =>
            {
                Shutdown();
                MenuObject.Instance.On_ConnectServerFailed();
            });
            return;
        }
        Post(client, () =>
        {
            // Stored here, in queue order, so Connected turns true only after earlier queued work
            // has run.
            m_Stream = stream;
            ChargeManager.Instance.LoginServer();
        });

        byte[] header = new byte[6];
        while (ReadFully(stream, header))
        {
            int length = BitConverter.ToInt32(header, 0);
            // The body must hold at least the 4-byte message id; a smaller or negative length ends
            // the connection. Example: a length of 10 reads a 4-byte id and 6 bytes of payload.
            if (length < 4)
            {
                break;
            }
            byte[] body = new byte[length];
            if (!ReadFully(stream, body))
            {
                break;
            }
            Post(client, () => Dispatch(body));
        }
        // Reached when the server closes, a length is bad, or a read fails.
        Post(client, () =>
        {
            Shutdown();
            MenuObject.Instance.On_LogOutGame();
        });
    }

    private static bool ReadFully(NetworkStream stream, byte[] data)
    {
        try
        {
            int read = 0;
            while (read < data.Length)
            {
                // A read may return fewer bytes than asked, so it loops; 0 means the peer closed.
                int n = stream.Read(data, read, data.Length - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    // each parser reads the message id and returns false when it does not know it; the online war's messages go
    // first: the game and battle protocols know the same ids (the game's start without its data)
    private void Dispatch(byte[] body)
    {
        // Each parser gets its own Packet over the same bytes, so each one reads the id from the
        // start.
        if (ProtocolOnlineWar_ReceiveCallback.Parse(m_OnlineWarClient, new Packet(body))
            || ProtocolGame_ReceiveCallback.Parse(m_GameClient, new Packet(body))
            || ProtocolBattle_ReceiveCallback.Parse(m_BattleClient, new Packet(body))
            || ProtocolShop_ReceiveCallback.Parse(m_ShopClient, new Packet(body))
            || ProtocolLeaderboard_ReceiveCallback.Parse(m_LeaderBoardClient, new Packet(body))
            || ProtocolGuildMyst_Game_Client_ReceiveCallback.Parse(m_GuildMystClient, new Packet(body)))
        {
            return;
        }
        // The id is the body's first 4 bytes.
        LogManager.Log_Warn("unhandled message " + BitConverter.ToInt32(body, 0));
    }
}
