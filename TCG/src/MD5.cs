/*
 * Returns the MD5 hash of a string's UTF-8 bytes as lowercase hex.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static class MD5
{
    public static string Calc( string input )
    {
        UTF8Encoding encoder = new UTF8Encoding();
        byte[] buffer = encoder.GetBytes( input );
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        var hash = md5.ComputeHash( buffer );
        StringBuilder result = new StringBuilder();

        for (int i = 0; i < hash.Length; ++i)
            result.Append( Convert.ToString( hash[i], 16 ).PadLeft( 2, '0' ) );

        return result.ToString().PadLeft( 32, '0' );
    }
}
