/*
 * Reads one key from a Hashtable with fallbacks: a null table yields an empty string and a missing
 * key yields the string "0", so an absent key never comes back as null.
 */
using System.Collections;

public class HashHelper
{
    public static object GetHashtableObject(Hashtable theTable, string thePropertyName) 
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
}
