// Stand-in for the Lua runtime behind LuaInterface: the hook through which the game hands in its Lua file loader (used by Lua's require).
namespace LuaInterface
{
    public static class LuaStatic
    {
        /// <summary>Reads a Lua file by module name; set by the game before the first script runs.</summary>
        public static ReadLuaFile Load;
    }
}
