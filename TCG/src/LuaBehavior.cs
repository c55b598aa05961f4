/*
 * Binds a Lua script to a Unity GameObject. The script path is resolved through GameDataManager,
 * its chunk runs once to return a table, and that table's named functions are cached and called
 * from the matching Unity lifecycle messages. Initialize runs in Awake if a path is already set;
 * otherwise it runs in Start. SetLuaScriptPathName must therefore be called before Start for the
 * script to load. setGameObject gets the GameObject before any cached callback can fire.
 */
using LuaInterface;
using UnityEngine;

public class LuaBehavior : MonoBehaviour
{
    public string LuaScriptPath;
    bool _isInitialized = false;
    LuaFunction _setGameObjectFunc;
    LuaFunction _awakeFunc;
    LuaFunction _startFunc;
    LuaFunction _updateFunc;
    LuaFunction _lateUpdateFunc;
    LuaFunction _onEnableFunc;
    LuaFunction _onDisableFunc;
    LuaFunction _onDestroyFunc;

    public void SetLuaScriptPathName(string path)
    {
        LuaScriptPath = path;
    }

    /// <summary>
    /// If the path is assigned only after Awake, the script's awake and first onEnable never run,
    /// because Unity sends both before Start.
    /// </summary>
    void Awake()
    {
        if (!string.IsNullOrEmpty(LuaScriptPath))
            Initialize();

        InvokeLuaCallback(_awakeFunc);
    }

    void Start()
    {
        if (!_isInitialized)
            Initialize();

        InvokeLuaCallback(_startFunc);
    }

    void Update()
    {
        InvokeLuaCallback(_updateFunc);
    }

    void LateUpdate()
    {
        InvokeLuaCallback(_lateUpdateFunc);
    }

    void OnEnable()
    {
        InvokeLuaCallback(_onEnableFunc);
    }

    void OnDisable()
    {
        InvokeLuaCallback(_onDisableFunc);
    }

    void OnDestroy()
    {
        InvokeLuaCallback(_onDestroyFunc);
    }

    void InvokeLuaCallback(LuaFunction luaFn)
    {
        // A missing table entry leaves its field null, so a script may define only the callbacks
        // it needs.
        if (luaFn == null)
            return;

        luaFn.Call();
    }

    void Initialize()
    {
        var luaAction = Singleton<GameDataManager>.Instance.RequireLua(LuaScriptPath);
        if (luaAction == null)
            LogMgr.Log(string.Format("Invalid lua behavior #1 : {0}", LuaScriptPath), LogType.Assert);

        var luaFunc = luaAction as LuaFunction;
        if (luaFunc == null)
            LogMgr.Log(string.Format("Invalid lua behavior #2 : {0}", LuaScriptPath), LogType.Assert);
        
        var chunk = luaFunc.Call();
        if (chunk.Length <= 0)
            LogMgr.Log(string.Format("Invalid lua behavior #3 : {0}", LuaScriptPath), LogType.Assert);

        // The chunk's first return value must be the table that holds the callbacks.
        var res = chunk[0] as LuaTable;
        if (res == null)
            LogMgr.Log(string.Format("Invalid lua behavior #4 : {0}", LuaScriptPath), LogType.Assert);

        _setGameObjectFunc = res["setGameObject"] as LuaFunction;
        _awakeFunc = res["awake"] as LuaFunction;
        _startFunc = res["start"] as LuaFunction;
        _updateFunc = res["update"] as LuaFunction;
        _lateUpdateFunc = res["lateUpdate"] as LuaFunction;
        _onEnableFunc = res["onEnable"] as LuaFunction;
        _onDisableFunc = res["onDisable"] as LuaFunction;
        _onDestroyFunc = res["onDestroy"] as LuaFunction;

        if (_setGameObjectFunc == null)
            LogMgr.Log(string.Format("Invalid lua behavior #5 : {0}", LuaScriptPath), LogType.Assert);

        _setGameObjectFunc.Call(gameObject);
        _isInitialized = true;
    }
}
