using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Game.Network.Message;
using Helper;

/// <summary>
/// One TCP connection to a server. On the wire each message is a 4-byte little-endian length,
/// then the message's bytes, which start with GlobalMsg.MsgHeadDef. Connecting and receiving run
/// on a background thread that only queues what arrives; Update, on the main thread, hands each
/// queued event to OnConnected, OnConnectFailed, OnClosed or OnReceive. Messages sent before the
/// connection is up wait and go out once it is.
/// </summary>
public class NetMgrBase
{
    private enum EventType
    {
        Connected,
        ConnectFailed,
        Closed,
        Message,
    }

    private struct NetEvent
    {
        public EventType Type;
        public TcpClient Client;
        public byte[] Body;
    }

    protected string host;
    protected ushort port;

    private TcpClient client;
    private bool connected;
    private readonly List<byte[]> pending = new List<byte[]>();
    private readonly Queue<NetEvent> events = new Queue<NetEvent>();

    public bool IsConnected
    {
        get { return connected; }
    }

    /// <summary>
    /// ip is the address as the servers send it: its bytes in network order, read as a
    /// little-endian number (127.0.0.1 is 0x0100007F).
    /// </summary>
    public void Init(uint ip, ushort port)
    {
        Init(new IPAddress(ip).ToString(), port);
    }

    public void Init(string ip, ushort port)
    {
        host = ip;
        this.port = port;
    }

    public virtual void Connect()
    {
        Close();
        if (string.IsNullOrEmpty(host))
        {
            DEBUG.System(GetType().Name + ".Connect: no address");
            return;
        }
        DEBUG.System(GetType().Name + ".Connect " + host + ":" + port);
        TcpClient c = new TcpClient();
        client = c;
        string h = host;
        int p = port;
        Thread thread = new Thread(() => Run(c, h, p));
        thread.IsBackground = true;
        thread.Start();
    }

    public void Close()
    {
        if (client != null)
        {
            client.Close();
            client = null;
        }
        connected = false;
        pending.Clear();
    }

    /// <summary>
    /// Sends a message class as its wire bytes.
    /// </summary>
    public void Send(object def)
    {
        Send(SerializeHelper.StructToBytes(def));
    }

    /// <summary>
    /// Sends a message class as the message of the given type: its header's MsgType and Version
    /// are filled in first.
    /// </summary>
    protected void Send(byte type, GlobalMsg.MsgHeadDef head, object def)
    {
        head.Version = GlobalMsg.MESSAGE_VERSION;
        head.MsgType = type;
        Send(def);
    }

    /// <summary>
    /// Sends the bytes of one message (a message class followed by the records it counts).
    /// </summary>
    public void Send(byte[] body)
    {
        if (!connected)
        {
            pending.Add(body);
            return;
        }
        try
        {
            byte[] frame = Frame(body);
            client.GetStream().Write(frame, 0, frame.Length);
        }
        catch (Exception e)
        {
            DEBUG.System(GetType().Name + ".Send failed: " + e.Message);
        }
    }

    /// <summary>
    /// Called every frame on the main thread. It handles what came before the frame: a reply to
    /// a request sent meanwhile waits for the next frame, when the panels just shown have started.
    /// </summary>
    public void Update()
    {
        int count;
        lock (events)
        {
            count = events.Count;
        }
        for (; count > 0; count--)
        {
            NetEvent e;
            lock (events)
            {
                e = events.Dequeue();
            }
            if (e.Client != client)
            {
                continue;
            }
            switch (e.Type)
            {
                case EventType.Connected:
                    connected = true;
                    OnConnected();
                    List<byte[]> waiting = new List<byte[]>(pending);
                    pending.Clear();
                    foreach (byte[] body in waiting)
                    {
                        Send(body);
                    }
                    break;
                case EventType.ConnectFailed:
                    client = null;
                    OnConnectFailed();
                    break;
                case EventType.Closed:
                    client = null;
                    connected = false;
                    OnClosed();
                    break;
                case EventType.Message:
                    OnReceive(e.Body);
                    break;
            }
        }
    }

    protected virtual void OnConnected()
    {
    }

    protected virtual void OnConnectFailed()
    {
        DEBUG.System(GetType().Name + ": cannot connect to " + host + ":" + port);
    }

    protected virtual void OnClosed()
    {
        DEBUG.System(GetType().Name + ": connection closed");
    }

    /// <summary>
    /// body holds one message; its type is body[1], the header's MsgType.
    /// </summary>
    protected virtual void OnReceive(byte[] body)
    {
    }

    private void Run(TcpClient c, string h, int p)
    {
        try
        {
            c.Connect(h, p);
        }
        catch (Exception)
        {
            Queue(EventType.ConnectFailed, c, null);
            return;
        }
        Queue(EventType.Connected, c, null);
        try
        {
            Stream stream = c.GetStream();
            byte[] body;
            while ((body = ReadFrame(stream)) != null)
            {
                Queue(EventType.Message, c, body);
            }
        }
        catch (Exception)
        {
        }
        Queue(EventType.Closed, c, null);
    }

    /// <summary>
    /// One message as it goes on the wire: its 4-byte little-endian length, then its bytes. The
    /// stand-in servers frame theirs with it too.
    /// </summary>
    public static byte[] Frame(byte[] body)
    {
        byte[] frame = new byte[4 + body.Length];
        BitConverter.GetBytes(body.Length).CopyTo(frame, 0);
        body.CopyTo(frame, 4);
        return frame;
    }

    /// <summary>
    /// The bytes of the next message on the stream, or null once the stream has ended.
    /// </summary>
    public static byte[] ReadFrame(Stream stream)
    {
        byte[] length = new byte[4];
        if (!ReadAll(stream, length))
        {
            return null;
        }
        byte[] body = new byte[BitConverter.ToInt32(length, 0)];
        return ReadAll(stream, body) ? body : null;
    }

    private static bool ReadAll(Stream stream, byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n <= 0)
            {
                return false;
            }
            read += n;
        }
        return true;
    }

    private void Queue(EventType type, TcpClient c, byte[] body)
    {
        lock (events)
        {
            events.Enqueue(new NetEvent { Type = type, Client = c, Body = body });
        }
    }
}
