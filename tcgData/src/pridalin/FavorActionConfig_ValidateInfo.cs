/*
 * Exposes a single public static string map that starts out empty.
 */
namespace pridalin {
public class FavorActionConfig_ValidateInfo
{
public static System.Collections.Generic.Dictionary<string, string> m_validateDefine=new System.Collections.Generic.Dictionary<string, string>();	
}
}
