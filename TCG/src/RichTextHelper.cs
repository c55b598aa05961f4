/*
 * Turns a template into colored rich text in two passes: $key$ tokens are replaced from Args, then
 * each text^key| span is wrapped in colorArgs' color and "[-]".
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

public static class RichTextHelper {
	public static string Convert(string resContent, Dictionary<string,string> Args, Dictionary<string,string> colorArgs) {
		//换模版字符串
		Regex regex = new Regex(@"\$[0-9a-zA-Z]+\$");
		MatchCollection matches = regex.Matches(resContent);
		foreach (Match match in matches) {
			string str = match.Value.Replace("$", string.Empty);
			// Unknown keys leave the token in place; Replace swaps every occurrence at once.
			if (Args.ContainsKey(str)) {
				resContent = resContent.Replace(match.Value, Args[str]);
			}
		}
		
		//颜色自定义字符串
		regex = new Regex(@"\|{0,1}[^\|]+\^[0-9a-zA-Z]+\|");
		if (regex.IsMatch(resContent)) {
			Match match = regex.Match(resContent);
			while (match != null) {
				int index = match.Index;
				int length = match.Length;
				// Each span is cut out and its rebuilt text is inserted at the same index. The
				// scan then restarts, and it ends because the inserted text no longer holds a
				// ^key| marker. Example: "|hot^red|" becomes colorArgs["red"] + "hot[-]", or
				// "[ff0000]hot[-]" when red is missing.
				resContent = resContent.Remove(index, length);
				string s = match.Value;
				s = s.TrimStart('|');
				Regex regex2 = new Regex(@"\^[0-9a-zA-Z]+\|");
					string str = regex2.Match(s).Value.Replace("^", string.Empty).Replace("|", string.Empty);
				s = regex2.Replace(s, string.Empty);
				
				if (colorArgs.ContainsKey(str))
					resContent = resContent.Insert(index, colorArgs[str] + s + "[-]");
				else
					resContent = resContent.Insert(index, "[ff0000]" + s + "[-]"); 
				
				if (regex.IsMatch(resContent))
					match = regex.Match(resContent);
				else
					match = null;
			}
		}
		
		return resContent;
	}
}
