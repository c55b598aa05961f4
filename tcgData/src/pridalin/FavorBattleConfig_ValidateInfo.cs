/*
 * Provides one shared, mutable string-to-string dictionary, empty when the type loads.
 */
namespace pridalin {
public class FavorBattleConfig_ValidateInfo
{
public static System.Collections.Generic.Dictionary<string, string> m_validateDefine=new System.Collections.Generic.Dictionary<string, string>();	
}
}
