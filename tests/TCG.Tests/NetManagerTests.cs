/*
 * Tests NetManager's packet framing and its request flow over a real socket. PacketBuffer takes
 * bytes as they are read and must cut whole packets out of them wherever the reads happen to end.
 * It must also throw on a size that is too small. The socket test connects to a local listener,
 * checks the bytes that requests put on the wire and writes confirms back. It then pumps Update
 * until the callbacks run and the head lock is released. Each Fact runs its instance method in the
 * class's own context, so NetManager.Instance is shared only by this class's tests.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using teltaRix;
using Xunit;

public class NetManagerTests
{
    static byte[] Join(byte[] a, byte[] b)
    {
        // Returns a new array holding a followed by b.
        byte[] r = new byte[a.Length + b.Length];
        Buffer.BlockCopy(a, 0, r, 0, a.Length);
        Buffer.BlockCopy(b, 0, r, a.Length, b.Length);
        return r;
    }

    [Fact]
    public static void PacketsAreCutFromReadsOfAnySize() { Isolated.Run(typeof(NetManagerTests), nameof(PacketsAreCutFromReadsOfAnySize_InOwnContext)); }

    public void PacketsAreCutFromReadsOfAnySize_InOwnContext()
    {
        // Frame takes the packet type, the request type, the sequence number and the body. Both
        // packets here use request type 1 and sequence number 5.
        byte[] first = NetManager.Frame((int)Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO, 1, 5, new S2C_LoginChar { uid = 7, username = "Ann", lv = 3 }.Serialize());
        byte[] second = NetManager.Frame((int)Packet.PacketTypeS2C.S2C_LOGIN_END, 1, 5, new LoginReturn { errCode = 0, serverTime = 1234 }.Serialize());
        byte[] wire = Join(first, second);

        // Two packets and the head of nothing else in one read.
        NetManager.PacketBuffer joined = new NetManager.PacketBuffer();
        joined.Append(wire, 0, wire.Length);
        Packet p;
        Assert.True(joined.TryRead(out p));
        Assert.Equal((int)Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO, p.m_type);
        Assert.Equal(1, p.m_requestType);
        Assert.Equal(5, p.m_sno);
        Assert.Equal("Ann", ((S2C_LoginChar)p.m_object).username);
        Assert.True(joined.TryRead(out p));
        Assert.Equal(1234, ((LoginReturn)p.m_object).serverTime);
        // Once both packets are read, nothing is left, so TryRead returns false.
        Assert.False(joined.TryRead(out p));

        // One packet over several reads, cut inside the size, the head and the message.
        NetManager.PacketBuffer split = new NetManager.PacketBuffer();
        // The appends are [0,1), [1,4), [4, first.Length+3) and [first.Length+3, end). The
        // cumulative count of packets read should be 0, 0, 1 and then 2, since the third cut ends
        // 3 bytes into the second packet.
        int[] cuts = { 1, 4, first.Length + 3, wire.Length };
        int from = 0;
        int read = 0;
        foreach (int cut in cuts)
        {
            split.Append(wire, from, cut - from);
            from = cut;
            while (split.TryRead(out p))
            {
                read++;
            }
            Assert.Equal(cut >= wire.Length ? 2 : cut >= first.Length ? 1 : 0, read);
        }
    }

    [Fact]
    public static void SizeShorterThanTheHeadIsRefused() { Isolated.Run(typeof(NetManagerTests), nameof(SizeShorterThanTheHeadIsRefused_InOwnContext)); }

    public void SizeShorterThanTheHeadIsRefused_InOwnContext()
    {
        NetManager.PacketBuffer buffer = new NetManager.PacketBuffer();
        buffer.Append(new byte[] { 3, 0, 1, 0, 0 }, 0, 5);
        Packet p;
        // A bad size must throw InvalidDataException, not return false and wait for more bytes.
        Assert.Throws<InvalidDataException>(() => buffer.TryRead(out p));
    }

    /// <summary>
    /// Requests go out on the game socket in the framing; a locked head stays locked until a
    /// packet answering it comes, and the server's S2C_CONFIRM, read on the socket's thread,
    /// reaches the request's callback in Update.
    /// </summary>
    [Fact]
    public static void ConfirmReachesTheRequestsCallbackAndUnlocksItsHead() { Isolated.Run(typeof(NetManagerTests), nameof(ConfirmReachesTheRequestsCallbackAndUnlocksItsHead_InOwnContext)); }

    public void ConfirmReachesTheRequestsCallbackAndUnlocksItsHead_InOwnContext()
    {
        // Port 0 lets the system pick a free port, which is then read back.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        int port = ((IPEndPoint)server.LocalEndpoint).Port;
        try
        {
            NetManager.Instance.BeginConnect("127.0.0.1", port);
            using (TcpClient peer = server.AcceptTcpClient())
            {
                NetworkStream stream = peer.GetStream();
                // Sends C2S_SERVER_TIME every 10 ms, up to 200 times, until its head reports
                // locked.
                for (int i = 0; i < 200 && !NetManager.Instance.IsPackageLock(Packet.PacketTypeC2S.C2S_SERVER_TIME); i++)
                {
                    Thread.Sleep(10);
                    NetManager.Instance.Send(Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SERVER_TIME), true, true);
                }
                Assert.True(NetManager.Instance.IsPackageLock(Packet.PacketTypeC2S.C2S_SERVER_TIME));
                byte[] time = Harness.ReadPacket(stream);
                Assert.Equal((int)Packet.PacketTypeC2S.C2S_SERVER_TIME, time[0]);
                // The first byte is the type. A request with no body is 7 bytes, which is the head
                // size also used below to cut out the body.
                Assert.Equal(7, time.Length);

                // 99 means the callback has not been called yet.
                int result = 99;
                NetSender.Instance.C2S_SET_USERNAME("Bob", err => result = err);
                byte[] named = Harness.ReadPacket(stream);
                Assert.Equal((int)Packet.PacketTypeC2S.C2S_SET_USERNAME, named[0]);
                byte[] body = new byte[named.Length - 7];
                Buffer.BlockCopy(named, 7, body, 0, body.Length);
                Assert.Equal("Bob", new C2S_SetUsername(body).username);

                // Both confirms go out in one write and in reverse order. Each names its request
                // in the request type field, using named[0] and time[0].
                byte[] confirms = Join(
                    NetManager.Frame((int)Packet.PacketTypeS2C.S2C_CONFIRM, named[0], 2, new S2C_ConfirmInfo { errorCode = 0 }.Serialize()),
                    NetManager.Frame((int)Packet.PacketTypeS2C.S2C_CONFIRM, time[0], 1, new S2C_ConfirmInfo { errorCode = 0 }.Serialize()));
                stream.Write(confirms, 0, confirms.Length);
                // Callbacks are only delivered inside Update, so it is pumped until the result is
                // set and the lock is released.
                for (int i = 0; i < 200 && (result == 99 || NetManager.Instance.IsPackageLock(Packet.PacketTypeC2S.C2S_SERVER_TIME)); i++)
                {
                    Thread.Sleep(10);
                    NetManager.Instance.Update();
                }
                Assert.Equal(0, result);
                Assert.False(NetManager.Instance.IsPackageLock(Packet.PacketTypeC2S.C2S_SERVER_TIME));
            }
        }
        finally
        {
            // Disconnects and stops the listener even if an assertion fails, because
            // NetManager.Instance is shared by the other tests in this context.
            NetManager.Instance.Disconnect();
            server.Stop();
        }
    }
}
