/*
 * Offers one shared static dictionary from string keys to string values, initially empty.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace pridalin
{
    public class VIPConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
