/*
 * Keeps one public static string-to-string dictionary, created empty, shared process-wide.
 */
namespace pridalin {
public class EV_FunctionConfig_ValidateInfo
{
public static System.Collections.Generic.Dictionary<string, string> m_validateDefine=new System.Collections.Generic.Dictionary<string, string>();	
}
}
