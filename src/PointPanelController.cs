/*
 * A page indicator: a row of dot sprites keyed by page index, created from a prefab when needed
 * and then pooled. Init shows exactly count dots, creating missing ones or hiding extras, and
 * centres the grid. SetIndex then gives the selected dot the highlighted sprite and every other
 * dot the plain one.
 */
using UnityEngine;
using System.Collections.Generic;

public class PointPanelController : MonoBehaviour 
{
    public UIGrid m_grid;
    private GameObject m_backgroundPoint;

    /// <summary>
    /// Keys run 0 to n-1 without gaps because InitBackPoint adds them in order; Init's indexed
    /// loops depend on that.
    /// </summary>
    private Dictionary<int, GameObject> m_backpointList;

    void Awake()
    {
        m_backgroundPoint = Resources.Load("Prefabs/UIPrefabs/Buttons/BackgroundPoint") as GameObject;
        m_backpointList = new Dictionary<int, GameObject>();
    }
	
    public void Init(int count)
    {
        if (count > 0)
        {
            // When count equals the pool size, this branch only reactivates the existing dots.
            if (m_backpointList.Count <= count)
            {
                for (int i = 0; i < count; i++)
                {
                    if (i < m_backpointList.Count)
                    {
                        m_backpointList[i].SetActive(true);
                    }
                    else
                    {
                        InitBackPoint(i);
                    }
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    m_backpointList[i].SetActive(true);
                }
                for (int i = count; i < m_backpointList.Count; i++)
                {
                    m_backpointList[i].SetActive(false);
                }
            }
            // Centres the row at 30 units per dot; for 5 dots x = -30 * 4 / 2 = -60. -30 * (count
            // - 1) is always even, so the integer division loses nothing.
            m_grid.transform.localPosition = new Vector3(-30 * (count - 1) / 2, 0, 0);
        }
        else
        {
            // A count of zero or less hides all dots and leaves the grid position unchanged.
            for (int i = 0; i < m_backpointList.Count; i++)
            {
                m_backpointList[i].SetActive(false);
            }
        }
    }

    public void SetIndex(int index)
    {
        // An index with no dot leaves every sprite unchanged.
        if (m_backpointList.ContainsKey(index))
        {
            foreach (int key in m_backpointList.Keys)
            {
                if (key == index)
                {
                    GameObject go = m_backpointList[key];
                    UISprite sprite = go.GetComponent<UISprite>();
                    sprite.spriteName = "icon_baidian";
                    sprite.MakePixelPerfect();
                }
                else
                {
                    GameObject go = m_backpointList[key];
                    UISprite sprite = go.GetComponent<UISprite>();
                    sprite.spriteName = "icon_heidian";
                    sprite.MakePixelPerfect();
                }
            }
        }
    }

    private void InitBackPoint(int index)
    {
        if (m_backgroundPoint != null)
        {
            GameObject newItem = GameObject.Instantiate(m_backgroundPoint) as GameObject;
            newItem.transform.parent = m_grid.transform;
            newItem.transform.localPosition = Vector3.zero;
            newItem.transform.localScale = new Vector3(13,13,1);
            newItem.transform.name = index.ToString();
            m_backpointList.Add(index, newItem);
        }
        // Repositions even when the prefab failed to load and no dot was added.
        m_grid.Reposition();
    }
}
