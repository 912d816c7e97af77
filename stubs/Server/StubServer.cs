// Stand-in for the game's servers (the game server over TCP, and over HTTP the resource files, the
// device login and the payment trade check), listening on 127.0.0.1 only. This file: start/stop, the TCP
// frames of NetworkSocket/ByteArrayHandler, the request/response key maps built from the game's own
// message classes, the dispatch, and the calls a test or the example uses to push messages and to mark
// an order paid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace Server
{
    public partial class StubServer : IDisposable
    {
        // SocketConstant.HEADER_FLAG: the first int32 of every frame in both directions.
        const int HeaderFlag = unchecked((int)0x9120FD74);

        readonly object gate = new object();
        readonly Dictionary<string, Type> requestTypes = new Dictionary<string, Type>();
        readonly Dictionary<string, Type> responseTypes = new Dictionary<string, Type>();
        readonly List<Session> sessions = new List<Session>();
        TcpListener tcp;
        Thread acceptThread;
        volatile bool running;

        /// <summary>Where each request and answer is reported (null = silent).</summary>
        public Action<string> Log;

        /// <summary>The day used for sign-in (a test may set its own clock).</summary>
        public Func<DateTime> Clock = () => DateTime.Now;

        /// <summary>Corn and diamonds a new player starts with.</summary>
        public int NewPlayerCorn = 500;
        public int NewPlayerDiamonds = 20;

        /// <summary>Diamonds one revive costs (the client checks the same 30 before sending).</summary>
        public int BuyLifeCost = 30;

        /// <summary>Likes one player may give per day.</summary>
        public int WorshipPerDay = 10;

        public int TcpPort { get; private set; }

        public int HttpPort { get; private set; }

        /// <summary>The lock that guards the server's state; hold it to read or change a Player from a test.</summary>
        public object Sync { get { return gate; } }

        /// <summary>
        /// resVersion / codeVersion: the middle and last part of the served ServerVersion.txt; null = the
        /// local LocalVersion.txt's number plus one (so a fresh install downloads configs, bundle and code).
        /// </summary>
        public StubServer(int? resVersion = null, int? codeVersion = null)
        {
            this.resVersion = resVersion;
            this.codeVersion = codeVersion;
            foreach (Type t in typeof(RequestVO).Assembly.GetTypes())
            {
                if (t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) continue;
                if (t.IsSubclassOf(typeof(RequestVO)))
                {
                    RequestVO vo = (RequestVO)Activator.CreateInstance(t);
                    string key = vo.module + "_" + vo.cmd;
                    if (!requestTypes.ContainsKey(key)) requestTypes.Add(key, t);
                }
                else if (t.IsSubclassOf(typeof(ResponseVo)))
                {
                    string key = ((ResponseVo)Activator.CreateInstance(t)).GetKey();
                    if (!responseTypes.ContainsKey(key)) responseTypes.Add(key, t);
                }
            }
            RegisterHandlers();
        }

        /// <summary>Starts both listeners on 127.0.0.1 (port 0 = a free port, see TcpPort/HttpPort) and reads dataDir.</summary>
        public void Start(int tcpPort, int httpPort, string dataDir)
        {
            LoadData(dataDir);
            tcp = new TcpListener(IPAddress.Loopback, tcpPort);
            tcp.Start();
            TcpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
            running = true;
            acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "stub-tcp" };
            acceptThread.Start();
            StartHttp(httpPort);
        }

        public void Stop()
        {
            running = false;
            if (tcp != null) tcp.Stop();
            StopHttp();
            lock (gate)
            {
                foreach (Session s in sessions) s.Close();
                sessions.Clear();
            }
        }

        public void Dispose()
        {
            Stop();
        }

        // ------------------------------------------------------------------ calls for tests and the example

        /// <summary>Sends a server-initiated message to the player's current connection; false if not connected.</summary>
        public bool Push(string userName, ResponseVo message, short status = 0)
        {
            lock (gate)
            {
                Account a = FindAccount(userName);
                if (a == null || a.session == null) return false;
                return a.session.Send(message, status);
            }
        }

        /// <summary>Pushes KickOffResponse and ends the session: its reconnect id stops working.</summary>
        public bool KickOff(string userName)
        {
            lock (gate)
            {
                Account a = FindAccount(userName);
                if (a == null || a.session == null) return false;
                Session s = a.session;
                bool sent = s.Send(new KickOffResponse(), 0);
                a.session = null;
                a.reconnectId = NewReconnectId();
                s.account = null;
                s.player = null;
                return sent;
            }
        }

        /// <summary>
        /// Puts a mail in the player's box and pushes NewMailResponse when connected. listType 0 system,
        /// 1 friend; contentType as MailContentView shows it (0 text, 1/3/6/8/9 gift, 7 notice); items:
        /// PropVO with propId 1 = corn, 2 = diamonds, else a prop id. Returns the mail id (0 = no such player).
        /// </summary>
        public long SendMail(string userName, byte listType, byte contentType, string title, string description, params PropVO[] items)
        {
            lock (gate)
            {
                Account a = FindAccount(userName);
                if (a == null || a.player == null) return 0;
                return NewMail(a.player, listType, contentType, title, description, 0, items).mailId;
            }
        }

        /// <summary>Marks a payment order paid (only a test's own call does this); false for an unknown order.</summary>
        public bool MarkPaid(string tradeNo)
        {
            lock (gate)
            {
                Order o;
                if (tradeNo == null || !orders.TryGetValue(tradeNo, out o)) return false;
                o.paid = true;
                return true;
            }
        }

        /// <summary>The trade number of the newest order (null before any).</summary>
        public string LastTradeNo { get; private set; }

        /// <summary>The account's player (null if none yet); change it only while holding Sync.</summary>
        public Player GetPlayer(string userName)
        {
            lock (gate)
            {
                Account a = FindAccount(userName);
                return a == null ? null : a.player;
            }
        }

        /// <summary>The account's uid as Login answered it (null for an unknown user name).</summary>
        public string GetUid(string userName)
        {
            lock (gate)
            {
                Account a = FindAccount(userName);
                return a == null ? null : a.uid;
            }
        }

        // ------------------------------------------------------------------ TCP

        void AcceptLoop()
        {
            while (running)
            {
                TcpClient client;
                try
                {
                    client = tcp.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                client.NoDelay = true;
                Session s = new Session(this, client);
                lock (gate) sessions.Add(s);
                new Thread(() => ReadLoop(s)) { IsBackground = true, Name = "stub-session" }.Start();
            }
        }

        void ReadLoop(Session s)
        {
            try
            {
                Stream stream = s.stream;
                byte[] head = new byte[8];
                while (running)
                {
                    if (!ReadAll(stream, head)) break;
                    int flag = BitConverter.ToInt32(head, 0);
                    int len = BitConverter.ToInt32(head, 4);
                    if (flag != HeaderFlag || len < 6 || len > 1 << 20) break;
                    byte[] rest = new byte[len];
                    if (!ReadAll(stream, rest)) break;
                    // module, cmd, int32 hash (not checked), then the body (the request's properties
                    // without RequestVO's trailing module and cmd).
                    byte[] body = new byte[len - 6];
                    Array.Copy(rest, 6, body, 0, body.Length);
                    lock (gate)
                    {
                        try
                        {
                            Dispatch(s, rest[0], rest[1], body);
                        }
                        catch (Exception e)
                        {
                            Report("error in " + rest[0] + "_" + rest[1] + ": " + e);
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            lock (gate)
            {
                sessions.Remove(s);
                if (s.account != null && s.account.session == s) s.account.session = null;
            }
            s.Close();
        }

        static bool ReadAll(Stream stream, byte[] buffer)
        {
            int got = 0;
            while (got < buffer.Length)
            {
                int n = stream.Read(buffer, got, buffer.Length - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        delegate void Handler(Session s, RequestVO request, ResponseVo response);

        // Request types a handler serves, and which of them need no login / only an account.
        readonly Dictionary<Type, Handler> handlers = new Dictionary<Type, Handler>();
        readonly HashSet<Type> openRequests = new HashSet<Type>();
        readonly HashSet<Type> accountRequests = new HashSet<Type>();

        void Dispatch(Session s, byte module, byte cmd, byte[] body)
        {
            string key = module + "_" + cmd;
            Type reqType, resType;
            if (!requestTypes.TryGetValue(key, out reqType))
            {
                Report("? " + key + " (no request class)");
                return;
            }
            RequestVO request = (RequestVO)Reflection.ReadObject(reqType, new BinaryReader(new MemoryStream(body)));
            responseTypes.TryGetValue(key, out resType);
            Report("<- " + reqType.Name + " " + key);

            bool needsAccount = !openRequests.Contains(reqType);
            bool needsPlayer = needsAccount && !accountRequests.Contains(reqType);
            if ((needsAccount && s.account == null) || (needsPlayer && s.player == null))
            {
                // Not logged in: the client takes status 5 as "reconnect" whatever the key.
                s.SendEmpty(module, cmd, (short)ResponseStatus.PLAYER_HAS_CONNECT);
                return;
            }

            ResponseVo response = resType == null ? null : (ResponseVo)Activator.CreateInstance(resType);
            Player p = s.player;
            int corn = 0, diamonds = 0, score = 0, distance = 0;
            if (p != null)
            {
                corn = p.corn; diamonds = p.diamonds; score = p.scoreMax; distance = p.distanceMax;
                p.boughtCorn = 0; p.boughtDiamonds = 0;
            }
            Handler h;
            if (handlers.TryGetValue(reqType, out h))
            {
                h(s, request, response);
            }
            else if (response != null)
            {
                CopySameNamed(request, response);
            }
            // Any change of corn, diamonds or records reaches the client as the PlayerAttributeResponse push.
            if (p != null && p == s.player && (p.corn != corn || p.diamonds != diamonds || p.scoreMax != score || p.distanceMax != distance
                || p.boughtCorn != 0 || p.boughtDiamonds != 0))
            {
                s.Send(Attributes(p), 0);
            }
            if (response != null) s.Send(response, response.status);
        }

        // The generic answer: properties of the same name and type take the request's values.
        static void CopySameNamed(RequestVO request, ResponseVo response)
        {
            foreach (PropertyInfo to in response.GetType().GetProperties())
            {
                if (!to.CanWrite) continue;
                PropertyInfo from = request.GetType().GetProperty(to.Name);
                if (from != null && from.CanRead && from.PropertyType == to.PropertyType && from.DeclaringType != typeof(RequestVO))
                {
                    to.SetValue(response, from.GetValue(request));
                }
            }
        }

        void Report(string line)
        {
            Action<string> log = Log;
            if (log != null) log(line);
        }

        /// <summary>One connection; frames go out with one socket write each.</summary>
        public class Session
        {
            readonly StubServer server;
            readonly TcpClient client;
            internal readonly Stream stream;
            internal Account account;
            internal Player player;

            internal Session(StubServer server, TcpClient client)
            {
                this.server = server;
                this.client = client;
                // A client that stops reading must not hold the server's lock for long.
                client.SendTimeout = 5000;
                stream = client.GetStream();
            }

            internal bool Send(ResponseVo message, short status)
            {
                return Write((byte)message.module, (byte)message.cmd, status, Reflection.Write(message), message.GetType().Name);
            }

            internal bool SendEmpty(byte module, byte cmd, short status)
            {
                return Write(module, cmd, status, new byte[0], "status only");
            }

            bool Write(byte module, byte cmd, short status, byte[] body, string what)
            {
                // flag, length = 4 + body (module, cmd, status, body), module, cmd, int16 status, body.
                byte[] frame = new byte[12 + body.Length];
                BitConverter.GetBytes(HeaderFlag).CopyTo(frame, 0);
                BitConverter.GetBytes(4 + body.Length).CopyTo(frame, 4);
                frame[8] = module;
                frame[9] = cmd;
                BitConverter.GetBytes(status).CopyTo(frame, 10);
                body.CopyTo(frame, 12);
                try
                {
                    stream.Write(frame, 0, frame.Length);
                }
                catch (Exception)
                {
                    return false;
                }
                server.Report("-> " + what + " " + module + "_" + cmd + " status " + status);
                return true;
            }

            internal void Close()
            {
                try
                {
                    client.Close();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
