using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// The game server's stand-in as a child process of the tests, on four free loopback ports (http, two
/// game sockets, battle), as the README starts it.
/// </summary>
public static class TestServer
{
    /// <summary>The repository's root, found from the tests' own folder.</summary>
    public static string Root()
    {
        DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(d.FullName, "TCG.sln"))) d = d.Parent;
        return d.FullName;
    }

    /// <summary>The first of four consecutive loopback ports that nothing listens on.</summary>
    public static int FreePorts()
    {
        for (int tries = 0; ; tries++)
        {
            int p = new Random().Next(30000, 60000);
            try
            {
                for (int i = 0; i < 4; i++) { TcpListener l = new TcpListener(IPAddress.Loopback, p + i); l.Start(); l.Stop(); }
                return p;
            }
            catch (SocketException) when (tries < 20) { }
        }
    }

    /// <summary>
    /// Starts the server at the port with its own data folder and returns once it listens; each line it
    /// prints (the requests it reads) is handed to onLine. It is stopped when the tests' process ends.
    /// </summary>
    public static Process Start(int port, Action<string> onLine)
    {
        string dll = Path.Combine(Root(), "stubs", "GameServer", "bin", "Debug", "net10.0", "GameServer.dll");
        ProcessStartInfo psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
        foreach (string a in new[] { dll, port.ToString(), "--data", Directory.CreateTempSubdirectory("tcg-server-").FullName }) psi.ArgumentList.Add(a);
        Process server = Process.Start(psi);
        ManualResetEventSlim up = new ManualResetEventSlim();
        server.OutputDataReceived += (o, e) => { up.Set(); if (e.Data != null && onLine != null) onLine(e.Data); };
        server.BeginOutputReadLine();
        if (!up.Wait(20000)) throw new TimeoutException("the game server's stand-in did not start");
        AppDomain.CurrentDomain.ProcessExit += (o, e) => { try { server.Kill(); } catch (Exception) { } };
        return server;
    }

    /// <summary>
    /// A device login on the server's game socket (port + 1), as the login screen sends it: it goes
    /// out once the socket is up, and again every 20 frames until loggedIn holds; whether it holds.
    /// </summary>
    public static bool LogIn(int port, string device, Func<bool> loggedIn, int max)
    {
        NetManager.Instance.BeginConnect("127.0.0.1", port + 1);
        int frame = 0;
        return Harness.Frames(() =>
        {
            if (frame++ % 20 == 5) NetSender.Instance.CS_LoginServerForEMA(string.Empty, device);
            return loggedIn();
        }, max);
    }
}
