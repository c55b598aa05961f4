/*
 * Pairs a class Type with a jagged array holding arrays of return types.
 */
using System;

namespace LuaInterface
{
  internal struct LuaClassType
  {
    public Type klass;
    public Type[][] returnTypes;
  }
}
