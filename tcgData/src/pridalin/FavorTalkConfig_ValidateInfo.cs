/*
 * Exposes a shared static map of string pairs, created empty and mutable.
 */
namespace pridalin {
public class FavorTalkConfig_ValidateInfo
{
public static System.Collections.Generic.Dictionary<string, string> m_validateDefine=new System.Collections.Generic.Dictionary<string, string>();	
}
}
