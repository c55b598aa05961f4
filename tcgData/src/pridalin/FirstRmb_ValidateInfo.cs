/*
 * Keeps one static string-to-string dictionary that any caller may fill.
 */
namespace pridalin {
public class FirstRmb_ValidateInfo
{
public static System.Collections.Generic.Dictionary<string, string> m_validateDefine=new System.Collections.Generic.Dictionary<string, string>();	
}
}
