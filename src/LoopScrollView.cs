/*
 * Recycled list on a grid: the grid's child rows are reused for a longer data list. Each row is
 * named after the data index it shows, and the callback method named in Init is sent that row
 * whenever it is given a new index. Scrolling is read from the parent panel's height. When the
 * last data row comes into view, ActionItemEnd is raised (once per list size) unless AllPageEnd.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoopScrollView : MonoBehaviour
{
    public bool AllPageEnd;
    public float ItemHeight = 120f;

    private List<UIItem> m_items = new List<UIItem>();
    private List<int> m_shownIndex = new List<int>();
    private GameObject m_callbackTarget;
    private string m_callbackMethodName;
    private int m_count;
    private float m_startY;
    private bool m_hasRaisedEnd;
    private bool m_hasList;

    public void Init(GameObject callbackTarget, string callbackMethodName)
    {
        m_callbackTarget = callbackTarget;
        m_callbackMethodName = callbackMethodName;
        m_items.Clear();
        m_shownIndex.Clear();
        foreach (Transform child in transform)
        {
            UIItem item = child.GetComponent<UIItem>();
            if (item == null)
            {
                item = child.gameObject.AddComponent<UIItem>();
            }
            m_items.Add(item);
            m_shownIndex.Add(-1);
        }
        m_startY = transform.parent != null ? transform.parent.localPosition.y : 0f;
    }

    /// <summary>
    /// Sets the number of data rows; rows past it are hidden.
    /// </summary>
    public void UpdateList(int count)
    {
        if (count != m_count)
        {
            m_hasRaisedEnd = false;
        }
        m_count = count;
        m_hasList = true;
        ShowFrom(FirstIndex());
    }

    public List<UIItem> GetList()
    {
        return m_items;
    }

    private void Update()
    {
        if (m_hasList)
        {
            ShowFrom(FirstIndex());
        }
    }

    private int FirstIndex()
    {
        float scrolled = transform.parent != null ? transform.parent.localPosition.y - m_startY : 0f;
        int first = Mathf.FloorToInt(scrolled / ItemHeight);
        int last = m_count - m_items.Count;
        if (first > last)
        {
            first = last;
        }
        return first < 0 ? 0 : first;
    }

    private void ShowFrom(int first)
    {
        for (int i = 0; i < m_items.Count; i++)
        {
            int index = first + i;
            GameObject row = m_items[i].gameObject;
            if (index >= m_count)
            {
                row.SetActive(false);
                m_shownIndex[i] = -1;
                continue;
            }
            row.SetActive(true);
            if (m_shownIndex[i] != index)
            {
                m_shownIndex[i] = index;
                row.name = index.ToString();
                if (m_callbackTarget != null)
                {
                    m_callbackTarget.SendMessage(m_callbackMethodName, row);
                }
            }
        }
        if (!AllPageEnd && !m_hasRaisedEnd && first + m_items.Count >= m_count)
        {
            m_hasRaisedEnd = true;
            NotifyManager.RaiseEvent(NotifyEventTypes.ActionItemEnd.ToString(), null);
        }
    }
}
