/*
 * Holds one static dictionary mapping strings to strings, initially empty.
 */
namespace pridalin {
public class EV_WordConfig_ValidateInfo
{
public static System.Collections.Generic.Dictionary<string, string> m_validateDefine=new System.Collections.Generic.Dictionary<string, string>();	
}
}
