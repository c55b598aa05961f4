/*
 * Keeps a static string map that is empty at creation and shared by every caller.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace pridalin
{
    public class TreasureConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
