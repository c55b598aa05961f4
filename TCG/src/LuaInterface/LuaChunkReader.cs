/*
 * Chunk reader callback that takes ReaderInfo and size by ref, so it can update both.
 */
using System;

namespace LuaInterface
{
  public delegate string LuaChunkReader(IntPtr luaState, ref ReaderInfo data, ref uint size);
}
