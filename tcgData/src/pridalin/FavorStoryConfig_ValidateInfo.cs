/*
 * Holds one public static dictionary from string to string, initially empty.
 */
namespace pridalin {
public class FavorStoryConfig_ValidateInfo
{
public static System.Collections.Generic.Dictionary<string, string> m_validateDefine=new System.Collections.Generic.Dictionary<string, string>();	
}
}
