/*
 * Per-parameter record: stack index, value extractor, params-array flag and that array's type.
 */
using System;

namespace LuaInterface
{
  internal struct MethodArgs
  {
    public int index;
    public ExtractValue extractValue;
    public bool isParamsArray;
    public Type paramsArrayType;
  }
}
