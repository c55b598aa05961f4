// Stand-in for the UI library (NGUI): NGUIText, the label text's markup: [rrggbb] colours and [b]/[i]/[u]/[s]/[-] ... tags.
using System.Text;
using UnityEngine;

public static class NGUIText
{
    static int HexDigit(char ch)
    {
        if (ch >= '0' && ch <= '9') return ch - '0';
        if (ch >= 'a' && ch <= 'f') return ch - 'a' + 10;
        if (ch >= 'A' && ch <= 'F') return ch - 'A' + 10;
        return -1;
    }

    static bool IsHex(string text, int offset, int count)
    {
        if (offset < 0 || offset + count > text.Length) return false;
        for (int i = 0; i < count; ++i) if (HexDigit(text[offset + i]) < 0) return false;
        return true;
    }

    /// <summary>Reads six hex digits (RRGGBB) at <paramref name="offset"/> as an opaque colour; white if they are not hex.</summary>
    public static Color ParseColor24(string text, int offset)
    {
        if (text == null || !IsHex(text, offset, 6)) return Color.white;
        float r = (HexDigit(text[offset]) << 4 | HexDigit(text[offset + 1])) / 255f;
        float g = (HexDigit(text[offset + 2]) << 4 | HexDigit(text[offset + 3])) / 255f;
        float b = (HexDigit(text[offset + 4]) << 4 | HexDigit(text[offset + 5])) / 255f;
        return new Color(r, g, b, 1f);
    }

    /// <summary>Length of the markup tag starting at <paramref name="index"/> ('['), or 0 if none starts there.</summary>
    static int SymbolLength(string text, int index)
    {
        int close = text.IndexOf(']', index);
        if (close < 0) return 0;
        string inner = text.Substring(index + 1, close - index - 1);
        int len = close - index + 1;
        switch (inner)
        {
            case "-": case "b": case "i": case "u": case "s": case "c": case "sub": case "sup": case "/b": case "/i": case "/u": case "/s": case "/c": case "/sub": case "/sup": case "/url":
                return len;
        }
        if (inner.StartsWith("url=")) return len;
        if ((inner.Length == 6 || inner.Length == 8) && IsHex(inner, 0, inner.Length)) return len;
        if (inner.Length == 2 && IsHex(inner, 0, 2)) return len;
        return 0;
    }

    /// <summary>The text without its markup tags.</summary>
    public static string StripSymbols(string text)
    {
        if (string.IsNullOrEmpty(text)) return text;
        StringBuilder sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; )
        {
            if (text[i] == '[')
            {
                int n = SymbolLength(text, i);
                if (n > 0) { i += n; continue; }
            }
            sb.Append(text[i++]);
        }
        return sb.ToString();
    }
}
