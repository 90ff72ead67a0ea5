// Stand-in for the game's servers: the TCP side they share. Listens on 127.0.0.1 only; each
// message is framed as the client frames it (a 4-byte little-endian length, then the message's
// bytes, GlobalMsg.MsgHeadDef first). One thread per connection; handlers run under one lock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Game.Network.Message;
using Helper;

public abstract class ServerBase
{
    public class Session
    {
        internal TcpClient Client;
        public int UserId;

        public void Send(byte type, GlobalMsg.MsgHeadDef head, object def, params object[] records)
        {
            head.Version = GlobalMsg.MESSAGE_VERSION;
            head.MsgType = type;
            MemoryStream body = new MemoryStream();
            byte[] bytes = SerializeHelper.StructToBytes(def);
            body.Write(bytes, 0, bytes.Length);
            foreach (object record in records)
            {
                bytes = SerializeHelper.StructToBytes(record);
                body.Write(bytes, 0, bytes.Length);
            }
            byte[] frame = NetMgrBase.Frame(body.ToArray());
            try
            {
                lock (this)
                {
                    Client.GetStream().Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("send failed: " + e.Message);
            }
        }

        public void Close()
        {
            Client.Close();
        }
    }

    private TcpListener listener;
    protected readonly object sync = new object();
    protected readonly List<Session> sessions = new List<Session>();

    public int Port
    {
        get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
    }

    /// <summary>
    /// Starts listening on 127.0.0.1:port (0 takes a free port).
    /// </summary>
    public void Start(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Thread thread = new Thread(Accept);
        thread.IsBackground = true;
        thread.Start();
        Console.WriteLine(GetType().Name + " listening on 127.0.0.1:" + Port);
    }

    public void Stop()
    {
        listener.Stop();
        lock (sync)
        {
            foreach (Session s in sessions)
            {
                s.Close();
            }
            sessions.Clear();
        }
    }

    private void Accept()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = listener.AcceptTcpClient();
            }
            catch (Exception)
            {
                return;
            }
            Session session = new Session { Client = client };
            lock (sync)
            {
                sessions.Add(session);
                OnConnect(session);
            }
            Thread thread = new Thread(() => Serve(session));
            thread.IsBackground = true;
            thread.Start();
        }
    }

    private void Serve(Session session)
    {
        try
        {
            Stream stream = session.Client.GetStream();
            byte[] body;
            while ((body = NetMgrBase.ReadFrame(stream)) != null)
            {
                lock (sync)
                {
                    Handle(session, body[1], body);
                }
            }
        }
        catch (Exception e)
        {
            if (!(e is IOException || e is ObjectDisposedException))
            {
                Console.WriteLine(GetType().Name + ": " + e);
            }
        }
        lock (sync)
        {
            sessions.Remove(session);
            OnDisconnect(session);
        }
        session.Client.Close();
    }

    protected static T Read<T>(byte[] body) where T : new()
    {
        int offset = 0;
        return SerializeHelper.BytesToStruct<T>(body, ref offset);
    }

    protected virtual void OnConnect(Session session)
    {
    }

    protected virtual void OnDisconnect(Session session)
    {
    }

    /// <summary>
    /// One message from a client; type is its header's MsgType.
    /// </summary>
    protected abstract void Handle(Session session, byte type, byte[] body);
}
