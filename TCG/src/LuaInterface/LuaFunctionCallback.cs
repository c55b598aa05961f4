/*
 * Same signature as LuaCSFunction but without the Cdecl marshaling attribute.
 */
using System;

namespace LuaInterface
{
  public delegate int LuaFunctionCallback(IntPtr luaState);
}
