// Stand-in for the Lua runtime behind LuaInterface: a Lua function that C# can call (through NLua).
namespace LuaInterface
{
    public class LuaFunction
    {
        internal readonly NLua.LuaFunction function;

        internal LuaFunction(NLua.LuaFunction function)
        {
            this.function = function;
        }

        /// <summary>Calls the function with the arguments and returns what it returns.</summary>
        public object[] Call(params object[] args)
        {
            args = args ?? new object[0];
            var luaArgs = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
                luaArgs[i] = LuaState.Unwrap(args[i]);
            return LuaState.Wrap(function.Call(luaArgs));
        }
    }
}
