/*
 * Helpers for service requests: a Hashtable lookup with the same fallbacks as HashHelper, and a
 * URL encoder.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;

public static class ServiceTool
{
    public static object GetHashtavleObject(Hashtable theTable, string thePropertyName)
    {
        if (theTable == null)
        {
            return string.Empty;
        }

        if (theTable.ContainsKey(thePropertyName) == true)
        {
            return theTable[thePropertyName];
        }
        else
        {
            return "0";
        }
    }
    /// <summary>
    /// Percent-encodes every byte, letters included, using the platform default encoding and two
    /// lowercase hex digits; "A" becomes "%41" and a byte of 10 becomes "%0a".
    /// </summary>
    public static string UrlEncode(string str)
    {
        StringBuilder sb = new StringBuilder();
        byte[] byStr = System.Text.Encoding.Default.GetBytes(str);
        for (int i = 0; i < byStr.Length; i++)
        {
            sb.Append(@"%" + Convert.ToString(byStr[i], 16).PadLeft(2, '0'));
        }

        return (sb.ToString());
    }
}
