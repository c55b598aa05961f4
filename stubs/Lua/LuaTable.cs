// Stand-in for the Lua runtime behind LuaInterface: a Lua table read and written by field name (through NLua).
namespace LuaInterface
{
    public class LuaTable
    {
        internal readonly NLua.LuaTable table;

        internal LuaTable(NLua.LuaTable table)
        {
            this.table = table;
        }

        public object this[string field]
        {
            get { return LuaState.Wrap(table[field]); }
            set { table[field] = LuaState.Unwrap(value); }
        }
    }
}
