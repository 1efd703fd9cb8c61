/*
 * Reshapes an object into a Hashtable or an array through a JSON round trip. Each method
 * serializes T with JsonConvertor and parses the text back as the target type. A null input
 * returns null. Text that does not fit the target, such as an object read as int[], also gives
 * null, because Json2Object swallows the parse error and returns its default.
 */
using System.Collections;

public class ObjectConvertor<T>
{
    public static Hashtable Object2Hashtable(T obj) 
    {
        if (obj == null)
        {
            return null;
        }
        string json = JsonConvertor<T>.Object2Json(obj);
        return JsonConvertor<Hashtable>.Json2Object(json);
    }

    public static string[] Object2ListString(T obj)
    {
        if (obj == null)
        {
            return null;
        }
        string json = JsonConvertor<T>.Object2Json(obj);
        return JsonConvertor<string[]>.Json2Object(json);
    }

    public static int[] Object2ListInt(T obj)
    {
        if (obj == null)
        {
            return null;
        }
        string json = JsonConvertor<T>.Object2Json(obj);
        return JsonConvertor<int[]>.Json2Object(json);
    }

    public static object[] Object2ListObject(T obj)
    {
        if (obj == null)
        {
            return null;
        }
        string json = JsonConvertor<T>.Object2Json(obj);
        return JsonConvertor<object[]>.Json2Object(json);
    }
}
