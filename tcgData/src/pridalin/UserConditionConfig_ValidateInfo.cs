/*
 * Holds a public static, writable string-to-string dictionary that begins with no entries.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace pridalin
{
    public class UserConditionConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
