using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using teltaRix;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// What the test classes share to drive the client as the program runs it: the engine's frames, the
/// config tables and scene objects as start-up makes them, clicks and look-ups on the engine's
/// stand-in, and the game server's side of the game socket.
/// </summary>
public static class Harness
{
    /// <summary>
    /// Runs frames until the condition holds, at least atLeast and at most max, each after a short
    /// sleep (the sockets' answers come on their threads in real time) and after each (what the
    /// game's own objects run when theirs are not run); whether the condition holds.
    /// </summary>
    public static bool Frames(Func<bool> until, int max = 300, int atLeast = 0, Action each = null)
    {
        for (int i = 0; i < max && (i < atLeast || !until()); i++)
        {
            Thread.Sleep(2);
            each?.Invoke();
            EngineLoop.RunFrame();
        }
        return until();
    }

    /// <summary>Starts the routine as a coroutine of Globals, as start-up runs its loading; tells whether it has ended.</summary>
    public static Func<bool> Start(IEnumerator routine)
    {
        bool done = false;
        Globals.Instance.StartCoroutine(Then(routine, () => done = true));
        return () => done;
    }

    static IEnumerator Then(IEnumerator routine, Action done)
    {
        yield return Globals.Instance.StartCoroutine(routine);
        done();
    }

    /// <summary>Runs the routine as a coroutine of Globals for at most max frames; whether it has ended.</summary>
    public static bool Run(IEnumerator routine, int max = 2000)
    {
        Func<bool> done = Start(routine);
        for (int i = 0; i < max && !done(); i++) EngineLoop.RunFrame();
        return done();
    }

    /// <summary>The config tables, loaded as start-up loads them; whether they are loaded.</summary>
    public static bool LoadTables() { return Run(StaticData.Initialize()); }

    /// <summary>
    /// The Globals object (made unless there is one) in the game's state, with the sounds set up on
    /// it as start-up does, and the UI Root, as the main scene holds them.
    /// </summary>
    public static void InGame()
    {
        if (Globals.Instance == null) new GameObject("GlobalObject").AddComponent<Globals>();
        Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
        Singleton<SoundManager>.Instance.Initialize(Globals.Instance.gameObject);
        if (GameObject.Find("UI Root") == null) new GameObject("UI Root").AddComponent<UIRoot>();
    }

    /// <summary>
    /// The start scene's objects, then the config tables as start-up loads them (once a process: another
    /// test class may have loaded them already); logged in, in the main scene, as the screens are opened
    /// there; the game socket's server side, after some frames (each handing on what the socket read, and
    /// the screens' own update).
    /// </summary>
    public static Peer LoggedInScreens()
    {
        if (GameObject.Find("/UI Root") == null)
        {
            new GameObject("UI Root").AddComponent<UIRoot>();
        }
        Globals globals = Globals.Instance != null ? Globals.Instance : new GameObject("GlobalObject").AddComponent<Globals>();
        globals.enabled = false;
        // The sounds are set up on the Globals object before the tables, as start-up does.
        Singleton<SoundManager>.Instance.Initialize(globals.gameObject);
        if (StaticData.ms_dicMessageInfo.Count == 0)
        {
            Assert.True(LoadTables());
        }
        globals.m_userData.m_bIsLoginEnd = true;
        globals.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
        globals.m_bIsPlayMainUIAniEnd = true;
        Peer peer = new Peer();
        Frames(() => false, 300, 3, () => { NetManager.Instance.Update(); Singleton<UIManager>.Instance.Update(); });
        return peer;
    }

    /// <summary>The screens and pop-ups go, as a restart clears them; the game socket closes.</summary>
    public static void ClearScreens(Peer peer)
    {
        List<Transform> shown = new List<Transform>();
        foreach (Transform t in GameObject.Find("/UI Root").transform)
        {
            shown.Add(t);
        }
        shown.ForEach(t => UnityEngine.Object.DestroyImmediate(t.gameObject));
        Singleton<UIManager>.Instance.Clear(true);
        EngineLoop.RunFrame();
        peer.Dispose();
        NetSender.Instance.Reset();
    }

    /// <summary>Keeps the engine's log messages of these types (text and stack) in the list.</summary>
    public static void KeepLog(List<string> log, params LogType[] types)
    {
        Application.logMessageReceived += (text, stack, type) =>
        {
            if (Array.IndexOf(types, type) >= 0) lock (log) log.Add(text + "\n" + stack);
        };
    }

    /// <summary>Writes the errors kept to the test's output; there are none.</summary>
    public static void NoErrors(ITestOutputHelper output, List<string> errors)
    {
        lock (errors)
        {
            foreach (string e in errors) output.WriteLine(e);
            Assert.Empty(errors);
        }
    }

    /// <summary>The card baker of the main scene (the UI's Prerender), unless there is one; whether it was made.</summary>
    public static bool CardBaker()
    {
        if (Prerender.InstanceUI != null) return false;
        GameObject baker = new GameObject("PrerenderUI");
        baker.SetActive(false);
        baker.AddComponent<Camera>();
        Prerender prerender = baker.AddComponent<Prerender>();
        prerender.bakeType = Prerender.BakeType.BaseArrayCard;
        prerender.PrerenderUIRoot = new GameObject("PrerenderUIRoot").transform;
        prerender.PrerenderUIRoot.gameObject.AddComponent<UIPanel>();
        baker.SetActive(true);
        return true;
    }

    /// <summary>The UI camera (Camera0) under the scene's UI root, as the scenes hold it.</summary>
    public static GameObject UICamera(GameObject root)
    {
        GameObject cam = new GameObject("Camera0");
        cam.transform.SetParent(root.transform, false);
        cam.AddComponent<Camera>();
        cam.AddComponent<UICamera>();
        return cam;
    }

    /// <summary>A touch on the object, as the UI library hands it on, then the frames given.</summary>
    public static void Click(GameObject go, int frames = 0)
    {
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        EngineLoop.RunFrames(frames);
    }

    public static void Click(Transform t) { Click(t.gameObject); }

    /// <summary>The active child of the UI Root whose name starts so (the popups and templates are put there).</summary>
    public static Transform UnderRoot(string name)
    {
        foreach (Transform t in GameObject.Find("/UI Root").transform)
        {
            if (t.name.StartsWith(name) && t.gameObject.activeSelf) return t;
        }
        return null;
    }

    public static string Text(Transform t, string path) { return t.FindChild(path).GetComponent<UILabel>().text; }

    /// <summary>
    /// The next packet on the stream in the game socket's framing (its size in two bytes, then its
    /// head and message), without the size; null where the stream ends.
    /// </summary>
    public static byte[] ReadPacket(Stream stream)
    {
        byte[] size = ReadExactly(stream, 2);
        return size == null ? null : ReadExactly(stream, size[0] | (size[1] << 8));
    }

    static byte[] ReadExactly(Stream stream, int n)
    {
        byte[] b = new byte[n];
        for (int got = 0, r; got < n; got += r)
        {
            if ((r = stream.Read(b, got, n - got)) <= 0) return null;
        }
        return b;
    }

    /// <summary>
    /// The game server's side of the game socket: a loopback listener that the client's NetManager
    /// connects to; the requests are read on a thread of its own, and server messages written back.
    /// </summary>
    public sealed class Peer : IDisposable
    {
        readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
        readonly ManualResetEventSlim m_connected = new ManualResetEventSlim();
        readonly bool m_confirmsAll;
        TcpClient m_client;
        NetworkStream m_stream;
        /// <summary>The requests read and not yet taken, oldest first: head and message.</summary>
        public readonly ConcurrentQueue<KeyValuePair<int, byte[]>> Requests = new ConcurrentQueue<KeyValuePair<int, byte[]>>();
        /// <summary>With confirmsAll, the message written for a request of the head before its confirmation.</summary>
        public readonly ConcurrentDictionary<int, byte[]> Answers = new ConcurrentDictionary<int, byte[]>();

        /// <summary>Listens, and has the client connect; with confirmsAll every request is answered as the server does.</summary>
        public Peer(bool confirmsAll = false)
        {
            m_confirmsAll = confirmsAll;
            m_listener.Start();
            new Thread(Run) { IsBackground = true }.Start();
            NetManager.Instance.BeginConnect("127.0.0.1", ((IPEndPoint)m_listener.LocalEndpoint).Port);
        }

        void Run()
        {
            try
            {
                m_client = m_listener.AcceptTcpClient();
                m_listener.Stop();
                m_stream = m_client.GetStream();
                m_connected.Set();
                for (byte[] rest; (rest = ReadPacket(m_stream)) != null; )
                {
                    byte[] body = new byte[rest.Length - NetManager.HEAD_SIZE];
                    Buffer.BlockCopy(rest, NetManager.HEAD_SIZE, body, 0, body.Length);
                    Requests.Enqueue(new KeyValuePair<int, byte[]>(rest[0], body));
                    if (!m_confirmsAll) continue;
                    byte[] answer;
                    if (Answers.TryGetValue(rest[0], out answer)) Write(answer);
                    int sno = BitConverter.ToInt32(rest, 3);
                    Push(Packet.PacketTypeS2C.S2C_CONFIRM, new S2C_ConfirmInfo { errorCode = 0, cno = sno }, rest[0], sno);
                }
            }
            catch (Exception)
            {
                // The client went away, or the test ended before it came.
            }
        }

        void Write(byte[] bytes)
        {
            Assert.True(m_connected.Wait(5000), "the client did not connect");
            lock (this) m_stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>A server message, as an answer to the request's head if one is given.</summary>
        public void Push(Packet.PacketTypeS2C head, IProto message, int request = 0, int sno = 0)
        {
            Write(NetManager.Frame((int)head, request, sno, message.Serialize()));
        }

        public void Send(Packet.PacketTypeS2C head, Packet.PacketTypeC2S answers, IProto message) { Push(head, message, (int)answers); }

        public void Confirm(Packet.PacketTypeC2S request, int error = 0)
        {
            Push(Packet.PacketTypeS2C.S2C_CONFIRM, new S2C_ConfirmInfo { errorCode = error }, (int)request);
        }

        /// <summary>The next request the client sent (waiting for it): its head and its message bytes.</summary>
        public byte[] Read(out Packet.PacketTypeC2S head)
        {
            KeyValuePair<int, byte[]> r;
            for (int waited = 0; !Requests.TryDequeue(out r); waited++)
            {
                if (waited == 2500) throw new TimeoutException("the client sent no request");
                Thread.Sleep(2);
            }
            head = (Packet.PacketTypeC2S)r.Key;
            return r.Value;
        }

        /// <summary>The message of the next request of that head (requests of other screens may come first).</summary>
        public byte[] Expect(Packet.PacketTypeC2S want)
        {
            while (true)
            {
                Packet.PacketTypeC2S head;
                byte[] body = Read(out head);
                if (head == want) return body;
            }
        }

        /// <summary>The heads of the requests sent since the last read.</summary>
        public List<Packet.PacketTypeC2S> Sent()
        {
            Thread.Sleep(50);
            List<Packet.PacketTypeC2S> heads = new List<Packet.PacketTypeC2S>();
            KeyValuePair<int, byte[]> r;
            while (Requests.TryDequeue(out r)) heads.Add((Packet.PacketTypeC2S)r.Key);
            return heads;
        }

        /// <summary>The message of the first request of that head read so far (those before it dropped); null if none came.</summary>
        public byte[] Take(Packet.PacketTypeC2S head)
        {
            KeyValuePair<int, byte[]> r;
            while (Requests.TryDequeue(out r))
            {
                if (r.Key == (int)head) return r.Value;
            }
            return null;
        }

        /// <summary>Waits (running frames) for the next request of this head; its message bytes.</summary>
        public byte[] Next(Packet.PacketTypeC2S head)
        {
            byte[] body = null;
            Frames(() => body != null || (body = Take(head)) != null, 2000);
            return body;
        }

        /// <summary>Whether a request of this head has come, a few frames on.</summary>
        public bool Has(Packet.PacketTypeC2S head)
        {
            EngineLoop.RunFrames(3);
            foreach (KeyValuePair<int, byte[]> r in Requests)
            {
                if (r.Key == (int)head) return true;
            }
            return false;
        }

        public void Dispose()
        {
            NetManager.Instance.Disconnect();
            m_client?.Close();
            m_listener.Stop();
        }
    }
}
