/*
 * Converts JSON text to ASCII bytes and back, and estimates the byte length of a serialized
 * JsonPackage.
 */
using System;
using System.Text;

public class JsonToByteArray
{
    static ASCIIEncoding m_dataEncoding = new ASCIIEncoding();
    
    public static string ByteArrayToString(byte[] buffer)
    { 
        return m_dataEncoding.GetString(buffer);
    }

    public static byte[] StringToByteArray(string jsonObj)
    {
        return m_dataEncoding.GetBytes(jsonObj);
    }

    /// <summary>
    /// Counts every byte equal to 63 as two and every other byte as one, keeps the larger of that
    /// count and the plain byte count, then adds the number of digits in that length minus one; 120
    /// bytes with no 63s give 120 + 3 - 1 = 122.
    /// </summary>
    public static UInt16 GetPackageDataLength(JsonPackage pkg)
    { 
        UInt16 esmatedLength = 0;
        string pkgStr= JsonConvertor<JsonPackage>.Object2Json(pkg);
        UInt16 realLength = (UInt16)m_dataEncoding.GetByteCount(pkgStr);
        byte[] bytes = m_dataEncoding.GetBytes(pkgStr);
        for (int i = 0; i < bytes.Length; i ++ )
        { 
            if(bytes[i]==63)
            {
                esmatedLength += 2;
            }
            else
            {
                esmatedLength++;
            }
        }
        realLength = realLength < esmatedLength ? esmatedLength : realLength;
        return (UInt16)(realLength + realLength.ToString().Length-1);
    }
}
