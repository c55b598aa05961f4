/*
 * Exposes a public static string-to-string map that the static constructor creates empty; nothing
 * here adds entries.
 */
using System.Collections.Generic;
namespace pridalin
{
    public class StairPlayerConfig_ValidateInfo{
        public static Dictionary<string, string> m_validateDefine;
        static StairPlayerConfig_ValidateInfo()
        {
            m_validateDefine = new Dictionary<string, string>();

}
    }
}
