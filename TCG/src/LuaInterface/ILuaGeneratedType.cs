/*
 * Requires one method, __luaInterface_getLuaTable, that returns a LuaTable.
 */
namespace LuaInterface
{
  public interface ILuaGeneratedType
  {
    LuaTable __luaInterface_getLuaTable();
  }
}
