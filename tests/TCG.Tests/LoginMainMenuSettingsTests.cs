/*
 * Drives the client's login, server choice, player naming, main menu and settings screens through
 * the engine's frame loop. It talks to a game server started as a child process. Ready runs once
 * per load context: it starts the server, hooks log capture and scene loading so each scene gets
 * its objects, creates Globals and the managers, loads the config tables and pulls the server
 * list. Because Isolated keeps one context for the whole class, the statics and the running server
 * are shared by all its tests. Each test first calls ToLoginScene to get back to a signed-out
 * login screen, then works the UI by object path with Click, Type and Text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// Login, main menu, settings and sound: the client's own screens in the engine's frame loop,
/// against the game server's stand-in run as a child process on free loopback ports.
/// </summary>
public class LoginMainMenuSettingsTests
{
    /// <summary>
    /// Gets every engine log message as "type: text". Each entry is added under a lock on the list.
    /// </summary>
    static readonly List<string> Log = new List<string>();
    /// <summary>
    /// Ready's once-only flag, kept across the tests of the class because they share one context.
    /// </summary>
    static bool s_ready;
    static Process s_server;
    /// <summary>
    /// Base of the server's loopback ports: the http server is on this port, and the game socket
    /// picked in the first test is two above it. Account names end with it so that each server run
    /// gets new names.
    /// </summary>
    static int s_port;

    /// <summary>
    /// Paths start with the root object's name. Find splits the root from the rest, and Exists
    /// looks up the whole path.
    /// </summary>
    const string Menu = "/UI Root/LayoutLoginMenu/";
    const string Window = Menu + "TemplateLoginAndRegister/";
    const string Confirm = "/UI Root/TemplateConfirmUI(Clone)/MainWidget/";
    const string Title = "/UI Root/TemplateTitle(Clone)/MainWidget/";
    const string Settings = "/UI Root/TemplateSetWindow(Clone)/MainWiget/";

    /// <summary>
    /// The order matters. The server is started first because the urls setting and the server list
    /// URL both need its port. The log and scene hooks are added before any scene change. Globals
    /// is created before SoundManager is initialized, because that call uses
    /// Globals.Instance.gameObject.
    /// </summary>
    static void Ready()
    {
        if (s_ready) return;
        // Set before the steps run, so a throw partway through still leaves it set, and later
        // tests of the class do not start a second server.
        s_ready = true;
        StartServer();
        Application.logMessageReceived += (text, stack, type) => { lock (Log) Log.Add(type + ": " + text); };
        // The scenes' own objects, as the player builds them (stubs/UnityPlayer/player.settings).
        EngineLoop.SceneLoaded += scene =>
        {
            // Reuses the scene's UI Root if one exists, and makes sure it has a UIRoot component.
            GameObject root = GameObject.Find("UI Root") ?? new GameObject("UI Root");
            if (root.GetComponent<UIRoot>() == null) root.AddComponent<UIRoot>();
            if (scene == "SceneLogin")
            {
                GameObject menu = UnityEngine.Object.Instantiate(GameObject.CreatePlaceholder("LayoutLoginMenu"));
                // Instantiate names the copy with a "(Clone)" suffix, so it is renamed to match
                // the Menu path.
                menu.name = "LayoutLoginMenu";
                menu.transform.SetParent(root.transform, false);
                menu.AddComponent<LayoutLoginMenu>();
            }
            if (scene == "SceneMain")
            {
                UICamera(root).AddComponent<CameraEffectBlur>();
                CardBaker();
                new GameObject("MainUI").AddComponent<MainUI>();
            }
        };
        // Globals is made only once per context, and the game status is set to login here.
        if (Globals.Instance == null)
        {
            new GameObject("GlobalObject").AddComponent<Globals>();
            // Start-up is run by its own tests: here the steps the login scene needs are run below.
            Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_LOGIN;
        }
        Singleton<NetManager>.Instance.Initialize();
        Singleton<SoundManager>.Instance.Initialize(Globals.Instance.gameObject);
        // An empty misc table is taken to mean that no table has been loaded yet.
        if (StaticData.ms_misc.Count == 0)
        {
            LoadTables();
        }
        urls.ServerListURL = "http://127.0.0.1:" + s_port + "/serverlist";
        // Allows up to 3000 frames for the server list pull.
        Frames(Start(Singleton<GameDataManager>.Instance.PullServerList()), 3000);
    }

    /// <summary>The game server's stand-in on free loopback ports (http, two game sockets, battle).</summary>
    static void StartServer()
    {
        s_port = TestServer.FreePorts();
        s_server = TestServer.Start(s_port, null);
        // The client reads its urls file from the server's http port through this environment
        // variable.
        Environment.SetEnvironmentVariable(urls.URLS_SETTING, "http://127.0.0.1:" + s_port + "/urls.txt");
    }

    /// <summary>
    /// Only active objects count, so hidden panels read as absent.
    /// </summary>
    static bool Exists(string path) { GameObject go = EngineLoop.FindByPath(path); return go != null && go.activeInHierarchy; }

    /// <summary>An object of the screen; a part of a blank prefab is there as the prefab would hold it.</summary>
    static GameObject Find(string path)
    {
        // Splits into at most two parts. For example, "/UI Root/LayoutLoginMenu/" becomes "UI
        // Root" and "LayoutLoginMenu". The rest goes to transform.Find, which also returns
        // inactive children, unlike Exists.
        string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
        GameObject root = EngineLoop.FindByPath(parts[0]);
        if (root == null || parts.Length == 1) return root;
        Transform t = root.transform.Find(parts[1]);
        return t == null ? null : t.gameObject;
    }

    /// <summary>A touch on a button, as the UI library hands it on.</summary>
    static void Click(string path)
    {
        // Fails the test if the button is missing or hidden, then runs two frames so that the
        // click's handlers take effect.
        GameObject go = Find(path);
        Assert.True(go != null && go.activeInHierarchy, path);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        EngineLoop.RunFrames(2);
    }

    /// <summary>
    /// Sets the input's value directly, the same as typed text.
    /// </summary>
    static void Type(string path, string text) { Find(path).GetComponent<UIInput>().value = text; }

    static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }

    /// <summary>The login scene, as start-up changes to it, with nobody signed in.</summary>
    static void ToLoginScene()
    {
        Ready();
        // Disconnects and clears the saved token before changing scene, so that nothing signs in
        // by itself.
        Singleton<NetManager>.Instance.Disconnect();
        Singleton<PlayerPrefsManager>.Instance.ClearServerToken();
        Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_LOGIN);
        // The scene is loaded at the end of the frame.
        EngineLoop.RunFrame();
        // Allows up to 20 frames for the sign-in window to appear.
        Frames(() => Exists(Window), 20);
        Assert.True(Exists(Window), "sign-in window");
    }

    /// <summary>Registers an account in the sign-in window, picks a server of the list, and starts.</summary>
    static void RegisterAndStart(string account, int server)
    {
        // Both password fields get the same text. The window must close within 300 frames.
        Click(Window + "Login/RegisterButton");
        Type(Window + "Register/NameInput", account);
        Type(Window + "Register/PasswordInput", "secret1");
        Type(Window + "Register/Password2Input", "secret1");
        Click(Window + "Register/YesButton");
        Frames(() => !Exists(Window), 300);
        Assert.False(Exists(Window), "the window closes once registered");
        Click(Menu + "MainWidget/ServerChoose");
        // Items in the server list are named by their index, so server 1 is
        // ".../LoginSeverScrollView/1".
        Click(Menu + "MainWidget/ServerChooseWindowWidget/AllServers/LoginSeverScrollView/" + server);
        Click(Menu + "MainWidget/OKBtn");
        // Allows up to 1500 frames to enter the main scene, then up to 60 for the naming window.
        Frames(() => Application.loadedLevelName == "SceneMain", 1500);
        Assert.Equal("SceneMain", Application.loadedLevelName);
        Frames(() => Exists("/UI Root/TemplateRandomNameUI(Clone)"), 60);
    }

    /// <summary>
    /// Types the name and confirms, then waits up to 300 frames for the naming window to close.
    /// </summary>
    static void NameThePlayer(string name)
    {
        Type("/UI Root/TemplateRandomNameUI(Clone)/MainWidget/Input", name);
        Click("/UI Root/TemplateRandomNameUI(Clone)/MainWidget/OKBtn");
        Frames(() => !Exists("/UI Root/TemplateRandomNameUI(Clone)"), 300);
    }

    /// <summary>
    /// Runs the instance method below inside the class's own load context.
    /// </summary>
    [Fact]
    public static void RegisterChooseTheSecondServerNameThePlayerAndEnterTheMainScene() { Isolated.Run(typeof(LoginMainMenuSettingsTests), nameof(RegisterChooseTheSecondServerNameThePlayerAndEnterTheMainScene_InOwnContext)); }

    public void RegisterChooseTheSecondServerNameThePlayerAndEnterTheMainScene_InOwnContext()
    {
        ToLoginScene();
        // The harmless mistake: start with no account name.
        Click(Window + "Login/YesButton");
        // Starting with no account name shows the text of error entry 1037 in the confirm dialog.
        Assert.Equal(StaticData.ms_dicErrorInfo[1037].strError, Text(Confirm + "Grid/Content"));
        Click(Confirm + "OKBtn");

        RegisterAndStart("ann" + s_port, 1);
        string host;
        int port;
        Assert.True(Singleton<PlayerPrefsManager>.Instance.TryAndGetServerAddr(out host, out port));
        // Choosing entry 1 of the server list leads to the port two above the http port.
        Assert.Equal(s_port + 2, port);
        Assert.Equal("ann" + s_port, Singleton<PlayerPrefsManager>.Instance.GetServerAccountName());

        NameThePlayer("Ann");
        Assert.False(Exists("/UI Root/TemplateRandomNameUI(Clone)"));
        Assert.Equal("Ann", Globals.Instance.m_userData.realName);
        // The name shows both in the user data and on the title bar.
        Assert.Equal("Ann", Text(Title + "NameWidget/Label"));
    }

    [Fact]
    public static void TheMainMenuShowsThePlayerAndTheHomeHeroChosenIsKeptByTheServer() { Isolated.Run(typeof(LoginMainMenuSettingsTests), nameof(TheMainMenuShowsThePlayerAndTheHomeHeroChosenIsKeptByTheServer_InOwnContext)); }

    public void TheMainMenuShowsThePlayerAndTheHomeHeroChosenIsKeptByTheServer_InOwnContext()
    {
        ToLoginScene();
        RegisterAndStart("bob" + s_port, 0);
        NameThePlayer("Bob");
        UserData user = Globals.Instance.m_userData;
        // The level and gold labels on the title bar must match the user data. The shop button
        // shows message 2413.
        Assert.Equal(user.m_nLv.ToString(), Text(Title + "LevelWidget/LevelLabel"));
        Assert.Equal(user.m_nGold.ToString(), Text(Title + "TopRightWidget/Grid/Money1/CoinNum"));
        Assert.Equal(MessageManager.Instance.GetMessageInfo(2413), Text("/UI Root/LayoutMainMenu/MainWidget/ButtonWidget/ButtonDownPanel/ChildShop/ActiveBtn/Label"));

        Click(Title + "ButtonWidget/ConfigBtn");
        Click(Settings + "Menu/Grid/SettingButton");
        Click(Settings + "GameSetting/Grid/HeroSettingButton");
        // The settings window closes when the home hero window opens.
        Assert.False(Exists("/UI Root/TemplateSetWindow(Clone)"));
        GameObject home = EngineLoop.FindByPath("UI Root/TemplateSetHomeHero(Clone)");
        // Waits up to 10 frames for the hero grid to fill, because GetChild(0) needs at least one
        // entry.
        Frames(() => home.transform.Find("MainWidget/Scroll View/Grid").childCount > 0, 10);
        Transform hero = home.transform.Find("MainWidget/Scroll View/Grid").GetChild(0);
        hero.GetComponent<UIToggle>().value = true;
        Click("/UI Root/TemplateSetHomeHero(Clone)/MainWidget/Confirm");
        // The chosen hero's ID, as text, must become the HOME_HERO_CONFIG pair.
        string chosen = Globals.Instance.m_favorInfo.CurrentHomeHero.curFavorHero.ID.ToString();
        Assert.Equal(chosen, user.GetCommonPair(UserData.COMMON_PAIR_KEY.HOME_HERO_CONFIG));
        Assert.True(Exists(Settings), "the settings window comes back");

        // Signed in again, the player finds the home hero the server kept.
        Click(Settings + "Menu/Grid/LogoutButton");
        Frames(() => Exists(Menu + "MainWidget/OKBtn"), 60);
        // The pair is gone from the held user data after logout, so the value checked after
        // signing in again can only come from the server.
        Assert.Null(user.GetCommonPair(UserData.COMMON_PAIR_KEY.HOME_HERO_CONFIG));
        // The saved token is kept on logout, so OK signs in again without registering.
        Click(Menu + "MainWidget/OKBtn");
        Frames(() => Application.loadedLevelName == "SceneMain", 1500);
        Assert.Equal(chosen, Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.HOME_HERO_CONFIG));
        Assert.Equal("Bob", Globals.Instance.m_userData.realName);
    }

    /// <summary>The lobby music's source, on the object that SoundManager plays from.</summary>
    static AudioSource Music()
    {
        // Returns the first AudioSource on Globals that loops and is playing, or null if there is
        // none.
        foreach (AudioSource a in Globals.Instance.GetComponents<AudioSource>())
            if (a.loop && a.isPlaying) return a;
        return null;
    }

    [Fact]
    public static void TheSettingsKeepTheMusicVolumeAndTheMusicFollowsIt() { Isolated.Run(typeof(LoginMainMenuSettingsTests), nameof(TheSettingsKeepTheMusicVolumeAndTheMusicFollowsIt_InOwnContext)); }

    public void TheSettingsKeepTheMusicVolumeAndTheMusicFollowsIt_InOwnContext()
    {
        ToLoginScene();
        RegisterAndStart("cy" + s_port, 0);
        NameThePlayer("Cy");
        // Waits up to 300 frames until the looping source plays at or above the saved music
        // volume, then requires the two to be exactly equal.
        Frames(() => Music() != null && Music().volume >= Singleton<PlayerPrefsManager>.Instance.GetBGMVolume(), 300);
        Assert.Equal(Singleton<PlayerPrefsManager>.Instance.GetBGMVolume(), Music().volume);

        Click(Title + "ButtonWidget/ConfigBtn");
        // The window shows one panel at a time: the menu, then the game settings, then the sound.
        Assert.False(Find(Settings + "GameSetting").activeInHierarchy);
        Click(Settings + "Menu/Grid/SettingButton");
        Click(Settings + "GameSetting/Grid/AudioSettingButton");
        Assert.False(Find(Settings + "Menu").activeInHierarchy || Find(Settings + "GameSetting").activeInHierarchy);
        UISlider music = Find(Settings + "Setting/LongMusicSlider").GetComponent<UISlider>();
        Assert.Equal(Singleton<PlayerPrefsManager>.Instance.GetBGMVolume(), music.value);
        // Moving the slider changes the playing music's volume at once, before the window is
        // closed.
        music.value = 0.25f;
        Find(Settings + "Setting/ShortMusicSlider").GetComponent<UISlider>().value = 0.5f;
        Assert.Equal(0.25f, Music().volume);
        Click(Settings + "BackBtn");
        Assert.False(Exists("/UI Root/TemplateSetWindow(Clone)"));

        // The volume is saved in PlayerPrefs, which Isolated keeps in a directory of this class's
        // own.
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("BGMVolume"));
        Click(Title + "ButtonWidget/ConfigBtn");
        // Reopening the window shows both saved slider values.
        Assert.Equal(0.25f, Find(Settings + "Setting/LongMusicSlider").GetComponent<UISlider>().value);
        Assert.Equal(0.5f, Find(Settings + "Setting/ShortMusicSlider").GetComponent<UISlider>().value);
        Click(Settings + "BackBtn");
    }

    /// <summary>
    /// Returns the error table's text for the id. If the id is not in the table, it returns message
    /// 635 followed by the id and ")", so 1039 gives that message then "1039)".
    /// </summary>
    static string ErrorText(int id)
    {
        ErrorInfo e;
        return StaticData.ms_dicErrorInfo.TryGetValue(id, out e) ? e.strError : MessageManager.Instance.GetMessageInfo(635) + id + ")";
    }

    [Fact]
    public static void RegisterRefusesAShortPasswordAnUnrepeatedOneAndATakenAccount() { Isolated.Run(typeof(LoginMainMenuSettingsTests), nameof(RegisterRefusesAShortPasswordAnUnrepeatedOneAndATakenAccount_InOwnContext)); }

    public void RegisterRefusesAShortPasswordAnUnrepeatedOneAndATakenAccount_InOwnContext()
    {
        ToLoginScene();
        Click(Window + "Login/RegisterButton");
        Type(Window + "Register/NameInput", "dee" + s_port);
        // A five-character password with the repeat field empty is refused with error 1039.
        Type(Window + "Register/PasswordInput", "abc12");
        Click(Window + "Register/YesButton");
        Assert.Equal(ErrorText(1039), Text(Confirm + "Grid/Content"));
        Click(Confirm + "OKBtn");

        Type(Window + "Register/PasswordInput", "abc123");
        // Two different passwords are refused with error 1040.
        Type(Window + "Register/Password2Input", "abc124");
        Click(Window + "Register/YesButton");
        Assert.Equal(ErrorText(1040), Text(Confirm + "Grid/Content"));
        Click(Confirm + "OKBtn");

        Type(Window + "Register/Password2Input", "abc123");
        Click(Window + "Register/YesButton");
        // With matching passwords the window closes and the account name is saved.
        Frames(() => !Exists(Window), 300);
        Assert.Equal("dee" + s_port, Singleton<PlayerPrefsManager>.Instance.GetServerAccountName());

        // The same account again: the server answers 3 (taken), the window stays open with its message.
        ToLoginScene();
        Click(Window + "Login/RegisterButton");
        Type(Window + "Register/NameInput", "dee" + s_port);
        Type(Window + "Register/PasswordInput", "abc123");
        Type(Window + "Register/Password2Input", "abc123");
        Click(Window + "Register/YesButton");
        Frames(() => Exists(Confirm + "Grid/Content"), 300);
        Assert.Equal(ErrorText(1061), Text(Confirm + "Grid/Content"));
        Assert.True(Exists(Window));
        // ToLoginScene cleared the saved token, and a refused registration saves none, so no
        // account name is found.
        Assert.Null(Singleton<PlayerPrefsManager>.Instance.GetServerAccountName());
        Click(Confirm + "OKBtn");
    }

    [Fact]
    public static void AStaleTokenIsRefusedWithItsMessageAndStartIsOfferedAgain() { Isolated.Run(typeof(LoginMainMenuSettingsTests), nameof(AStaleTokenIsRefusedWithItsMessageAndStartIsOfferedAgain_InOwnContext)); }

    public void AStaleTokenIsRefusedWithItsMessageAndStartIsOfferedAgain_InOwnContext()
    {
        ToLoginScene();
        // Signing in as a guest closes the sign-in window without any sign-in.
        Click(Window + "Login/GuestButton");
        Assert.False(Exists(Window));
        // A token the server does not know (another server's, or an old one).
        Singleton<PlayerPrefsManager>.Instance.SaveServerToken("stale", 99, "ghost");
        Click(Menu + "MainWidget/ServerChoose");
        Click(Menu + "MainWidget/ServerChooseWindowWidget/AllServers/LoginSeverScrollView/0");
        Click(Menu + "MainWidget/OKBtn");
        Frames(() => Exists(Confirm + "Grid/Content"), 300);
        // The server refuses the token with error 1081. The start button's label changes to
        // message 2006, and the client stays in the login scene.
        Assert.Equal(ErrorText(1081), Text(Confirm + "Grid/Content"));
        Assert.Equal(MessageManager.Instance.GetMessageInfo(2006), Text(Menu + "MainWidget/OKBtn/Label"));
        Assert.Equal("SceneLogin", Application.loadedLevelName);
        Click(Confirm + "OKBtn");
    }
}
