/*
 * Exposes one shared, mutable string-to-string dictionary that starts out empty.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace pridalin
{
	public class MonthSignInExtraConfig_ValidateInfo
	{
		public static Dictionary<string, string> m_validateDefine = new Dictionary<string, string>();
	}
}
