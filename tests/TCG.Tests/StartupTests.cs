using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// Start-up, run as the README starts the program: the game server's stand-in and the player as
/// processes, the player's commands on its standard input.
/// </summary>
public class StartupTests
{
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
        string root = TestServer.Root();
        int port = TestServer.FreePorts();
        using (Process server = TestServer.Start(port, null))
        {
            try
            {
                string playerDir = Path.Combine(root, "stubs", "UnityPlayer");
                using (Process player = Start(Path.Combine(playerDir, "bin", "Debug", "net10.0", "UnityPlayer.dll"), playerDir,
                    "data=" + data, "speed=0", "urls=http://127.0.0.1:" + port + "/urls.txt"))
                {
                    player.StandardInput.Write(commands);
                    // Closing standard input ends the command script. Reading all output before
                    // WaitForExit keeps the player from blocking on a full output pipe.
                    player.StandardInput.Close();
                    string output = player.StandardOutput.ReadToEnd();
                    player.WaitForExit();
                    return output;
                }
            }
            finally
            {
                // In finally, so the server is stopped even if the player fails to start or its
                // output cannot be read.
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
        // A first run that only quits leaves a PlayerPrefs.txt somewhere under the data folder;
        // the search covers all subfolders and takes the first match.
        Play(data, "quit\n");
        string prefs = Directory.GetFiles(data, "PlayerPrefs.txt", SearchOption.AllDirectories)[0];
        // This token was never issued by the fresh server. After the second run it must be gone
        // from the file.
        File.AppendAllText(prefs, "ServerToken=s:badtoken\nServerAccountId=i:5\n");
        string output = Play(data, "wait 600\nshow\nquit\n");
        Assert.Contains("UI Root/LayoutLoginMenu/MainWidget/OKBtn", output);
        Assert.DoesNotContain("badtoken", File.ReadAllText(prefs));
    }
}
