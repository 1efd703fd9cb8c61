/*
 * Stand-in for NGUI's layout and scrolling parts: UIGrid, UITable, UIDraggablePanel,
 * UICenterOnChild, UIScrollBar. Nothing is dragged here; grids and tables place their children.
 */
using UnityEngine;

/// <summary>Places the active children on a lattice of cellWidth by cellHeight.</summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    /// <summary>Children per line (0 = all on one line).</summary>
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool sorted;
    /// <summary>Set to lay the children out on the next Update.</summary>
    public bool repositionNow;

    protected void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public void Reposition()
    {
        NGUITools.LayOut(transform, arrangement == Arrangement.Horizontal, maxPerLine, cellWidth, cellHeight, sorted);
    }
}

/// <summary>Places the active children in rows of <see cref="columns"/>, a fixed step apart.</summary>
public class UITable : MonoBehaviour
{
    /// <summary>Children per row (0 = all in one row).</summary>
    public int columns = 1;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool sorted;
    /// <summary>Set to lay the children out on the next Update.</summary>
    public bool repositionNow;

    protected void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public void Reposition()
    {
        NGUITools.LayOut(transform, true, columns, cellWidth, cellHeight, sorted);
    }
}

/// <summary>A panel the player drags to scroll its contents.</summary>
public class UIDraggablePanel : MonoBehaviour
{
    /// <summary>
    /// The event name the game's copy of NGUI raised when a drag started (the game listens for it
    /// with its own AddEventHandler). No drags happen here, so it is never raised.
    /// </summary>
    public const string StartDragEventHandler = "UIDraggablePanel.StartDrag";

    /// <summary>How much a drag moves the panel on each axis.</summary>
    public Vector3 scale = new Vector3(1f, 0f, 0f);

    private Vector3 m_startPosition;

    void Awake()
    {
        m_startPosition = transform.localPosition;
    }

    /// <summary>Scrolls back to where the panel started.</summary>
    public void ResetPosition()
    {
        transform.localPosition = m_startPosition;
    }
}

/// <summary>Names the active child nearest the center of the enclosing panel's view.</summary>
public class UICenterOnChild : MonoBehaviour
{
    private GameObject m_centeredObject;

    public GameObject centeredObject { get { return m_centeredObject; } }

    protected void Update()
    {
        Vector3 center = transform.position;
        for (Transform t = transform.parent; t != null; t = t.parent)
        {
            UIPanel panel = t.GetComponent<UIPanel>();
            if (panel != null)
            {
                center = t.position + new Vector3(panel.clipRange.x, panel.clipRange.y, 0f);
                break;
            }
        }
        GameObject best = null;
        float bestDistance = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            Vector3 d = child.position - center;
            float distance = d.x * d.x + d.y * d.y;
            if (child.gameObject.activeSelf && distance < bestDistance)
            {
                best = child.gameObject;
                bestDistance = distance;
            }
        }
        m_centeredObject = best;
    }
}

/// <summary>A scroll bar; only scaled by the game.</summary>
public class UIScrollBar : MonoBehaviour
{
}
