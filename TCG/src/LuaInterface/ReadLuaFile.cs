/*
 * Maps a Lua file name to the bytes of its content.
 */
namespace LuaInterface
{
  public delegate byte[] ReadLuaFile(string name);
}
