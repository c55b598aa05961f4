// Stand-in for the Lua runtime behind LuaInterface: the manager that owns the one Lua state (runs on NLua from NuGet).
using LuaInterface;

public class LuaScriptMgr
{
    public static LuaScriptMgr Instance { get; private set; }

    public LuaState lua;

    public LuaScriptMgr()
    {
        Instance = this;
        lua = new LuaState();
    }

    /// <summary>Lets the scripts' require find modules through LuaStatic.Load.</summary>
    public void Start()
    {
        lua.AddModuleLoader();
    }
}
