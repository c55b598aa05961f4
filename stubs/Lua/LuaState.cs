// Stand-in for the Lua runtime behind LuaInterface: a Lua state that runs real Lua code through NLua (Lua 5.4 from KeraLua), handing back functions and tables as LuaInterface.LuaFunction / LuaTable.
using System;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        internal readonly NLua.Lua L;

        public LuaState()
        {
            L = new NLua.Lua();
        }

        /// <summary>Runs the chunk and returns what it returns.</summary>
        public object[] DoString(byte[] chunk, string chunkName)
        {
            return Wrap(L.DoString(chunk, chunkName));
        }

        /// <summary>Adds a searcher to package.searchers that loads a module from LuaStatic.Load.</summary>
        internal void AddModuleLoader()
        {
            L.RegisterFunction("__LuaStatic_Load", new ModuleLoader(L), typeof(ModuleLoader).GetMethod("Load"));
            L.DoString(
                "table.insert(package.searchers, 2, function(name)\n" +
                "  local f = __LuaStatic_Load(name)\n" +
                "  if f == nil then return \"\\n\\tno module '\" .. name .. \"' from LuaStatic.Load\" end\n" +
                "  return f\n" +
                "end)", "LuaStatic.Load");
        }

        public void Dispose()
        {
            L.Dispose();
        }

        sealed class ModuleLoader
        {
            readonly NLua.Lua lua;

            public ModuleLoader(NLua.Lua lua)
            {
                this.lua = lua;
            }

            public NLua.LuaFunction Load(string name)
            {
                if (LuaStatic.Load == null)
                    return null;
                byte[] bytes;
                try
                {
                    bytes = LuaStatic.Load(name);
                }
                catch (Exception)
                {
                    return null;
                }
                return bytes == null ? null : lua.LoadString(bytes, name);
            }
        }

        internal static object[] Wrap(object[] values)
        {
            if (values == null)
                return new object[0];
            var result = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
                result[i] = Wrap(values[i]);
            return result;
        }

        internal static object Wrap(object value)
        {
            var f = value as NLua.LuaFunction;
            if (f != null)
                return new LuaFunction(f);
            var t = value as NLua.LuaTable;
            if (t != null)
                return new LuaTable(t);
            return value;
        }

        internal static object Unwrap(object value)
        {
            var f = value as LuaFunction;
            if (f != null)
                return f.function;
            var t = value as LuaTable;
            if (t != null)
                return t.table;
            return value;
        }
    }
}
