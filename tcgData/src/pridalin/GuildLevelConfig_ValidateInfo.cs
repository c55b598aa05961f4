/*
 * Holds one public static string-to-string dictionary, created empty once when the type
 * initializes.
 */
using System.Collections.Generic;

namespace pridalin
{
	public class GuildLevelConfig_ValidateInfo
	{
		static public Dictionary<string, string> m_validateDefine;
		static GuildLevelConfig_ValidateInfo()
		{
			m_validateDefine = new Dictionary<string, string>();
		}
	}
}
