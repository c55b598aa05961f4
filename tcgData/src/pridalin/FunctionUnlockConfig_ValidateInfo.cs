/*
 * Provides one public static string dictionary, empty until code adds entries.
 */
namespace pridalin {
public class FunctionUnlockConfig_ValidateInfo
{
public static System.Collections.Generic.Dictionary<string, string> m_validateDefine=new System.Collections.Generic.Dictionary<string, string>();	
}
}
