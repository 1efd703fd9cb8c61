/*
 * Stand-in for NGUI's NGUITools and NGUIDebug: the helpers src/ calls, plus the row layout that
 * the UIGrid and UITable stand-ins share.
 */
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    /// <summary>Instantiates the prefab under the parent at local position zero and scale one.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>A random integer from min to max, both included.</summary>
    public static int RandomRange(int min, int max)
    {
        if (min >= max)
        {
            return min;
        }
        return Random.Range(min, max + 1);
    }

    /// <summary>
    /// Lays the active children of t out on a lattice of w by h: perLine of them along a line
    /// (x for horizontal, -y for vertical; 0 = one line), then the next line. Sorted by name when asked.
    /// </summary>
    internal static void LayOut(Transform t, bool horizontal, int perLine, float w, float h, bool sorted)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                list.Add(child);
            }
        }
        if (sorted)
        {
            list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        }
        int along = 0;
        int across = 0;
        foreach (Transform child in list)
        {
            float z = child.localPosition.z;
            child.localPosition = horizontal ? new Vector3(w * along, 0f - h * across, z) : new Vector3(w * across, 0f - h * along, z);
            if (++along >= perLine && perLine > 0)
            {
                along = 0;
                ++across;
            }
        }
    }
}

/// <summary>NGUI's on-screen debug log; here it writes to the log.</summary>
public class NGUIDebug : MonoBehaviour
{
    public static void Log(string text)
    {
        Debug.Log(text);
    }
}
