/*
 * Cdecl callback for native Lua that receives the state pointer and returns its result count.
 */
using System;
using System.Runtime.InteropServices;

namespace LuaInterface
{
  [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
  public delegate int LuaCSFunction(IntPtr luaState);
}
