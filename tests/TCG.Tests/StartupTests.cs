using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

/// <summary>
/// J1, start-up, run as the README starts the program: the game server's stand-in and the player as
/// processes, the player's commands on its standard input.
/// </summary>
public class StartupTests
{
    static string Root()
    {
        DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(d.FullName, "TCG.sln"))) d = d.Parent;
        return d.FullName;
    }

    static int FreePorts()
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

    static Process Start(string dll, string dir, params string[] args)
    {
        ProcessStartInfo psi = new ProcessStartInfo("dotnet") { UseShellExecute = false, WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
        psi.ArgumentList.Add(dll);
        // The program's settings come from its arguments, not from what this process has set.
        foreach (string key in new System.Collections.Generic.List<string>(psi.Environment.Keys))
        {
            if (key.StartsWith("TCG_")) psi.Environment.Remove(key);
        }
        foreach (string a in args) psi.ArgumentList.Add(a);
        return Process.Start(psi);
    }

    /// <summary>Starts the server, runs the player with the commands and gives what it printed.</summary>
    static string Play(string data, string commands)
    {
        string root = Root();
        string bin = Path.Combine("bin", "Debug", "net10.0");
        int port = FreePorts();
        using (Process server = Start(Path.Combine(root, "stubs", "GameServer", bin, "GameServer.dll"), root, port.ToString()))
        {
            try
            {
                server.StandardOutput.ReadLine();
                string playerDir = Path.Combine(root, "stubs", "UnityPlayer");
                using (Process player = Start(Path.Combine(playerDir, bin, "UnityPlayer.dll"), playerDir,
                    "data=" + data, "speed=0", "urls=http://127.0.0.1:" + port + "/urls.txt"))
                {
                    player.StandardInput.Write(commands);
                    player.StandardInput.Close();
                    string output = player.StandardOutput.ReadToEnd();
                    player.WaitForExit();
                    return output;
                }
            }
            finally
            {
                server.Kill();
            }
        }
    }

    [Fact]
    public void StartUpLoadsTheTablesAndReachesTheLoginScreen()
    {
        string data = Directory.CreateTempSubdirectory("tcg-j1-").FullName;
        string output = Play(data, "wait 600\nshow\nquit\n");
        Assert.DoesNotContain("[exception]", output);
        Assert.Contains("UI Root/LayoutLoginMenu/MainWidget/OKBtn", output);
        Assert.Contains("Welcome. This is the local stand-in server.", output);
    }

    [Fact]
    public void SavedTokenThatTheServerRefusesIsClearedAndTheLoginScreenStillComes()
    {
        string data = Directory.CreateTempSubdirectory("tcg-j1-").FullName;
        Play(data, "quit\n");
        string prefs = Directory.GetFiles(data, "PlayerPrefs.txt", SearchOption.AllDirectories)[0];
        File.AppendAllText(prefs, "ServerToken=s:badtoken\nServerAccountId=i:5\n");
        string output = Play(data, "wait 600\nshow\nquit\n");
        Assert.Contains("UI Root/LayoutLoginMenu/MainWidget/OKBtn", output);
        Assert.DoesNotContain("badtoken", File.ReadAllText(prefs));
    }
}
