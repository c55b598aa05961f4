/*
 * Exposes one static, mutable string-to-string dictionary, created empty when the type
 * initializes.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace pridalin
{
    public class StoryScriptConfig_ValidateInfo
    {
        public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
    }
}
