/*
 * Converts the value at a stack position of a Lua state into an object.
 */
using System;

namespace LuaInterface
{
  internal delegate object ExtractValue(IntPtr luaState, int stackPos);
}
