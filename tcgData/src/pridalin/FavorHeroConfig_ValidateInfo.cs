/*
 * Keeps a static string-keyed dictionary of string values, empty at start.
 */
namespace pridalin {
public class FavorHeroConfig_ValidateInfo
{
public static System.Collections.Generic.Dictionary<string, string> m_validateDefine=new System.Collections.Generic.Dictionary<string, string>();	
}
}
