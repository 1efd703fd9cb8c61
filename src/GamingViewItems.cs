/*
 * Shows icons for the power-ups the player currently holds, in pickup order. Icons are preset
 * objects in Items, found by matching their names to the item type, and m_myItems tracks which are
 * active. Get, warn and lose events add, animate or remove icons, and game over empties the
 * tracking.
 */
using System; using System.Collections; using System.Collections.Generic;
using UnityEngine;
public class GamingViewItems : View {
    public List<GameObject> Items;

    private List<GameObject> m_myItems;
    public GameObject ItemRoot;
    private Vector3 m_itemPos ;

    /// <summary>
    /// Guards the one-time setup in OnEnable so handlers are not bound twice across re-enables.
    /// </summary>
    private bool hasRigist = false;

    #region 私有方法
    void OnEnable()
    {
        if (!hasRigist)
        { 
            RegisterEventHandler();
            m_itemPos = Vector3.zero;
            m_myItems = new List<GameObject>();
            CommonTools.ApplyAllItem(Items, (item) =>
            {
                item.SetActive(false);
            });
            hasRigist = true;
        }
    }

    void AddItem(ItemTypes type)
    {
        GameObject go = Items.Find((item) => { return item.name == type.ToString(); });
        if (go != null && (!m_myItems.Contains(go)))
        {
            m_myItems.Add(go);
            // Position comes from the count after adding: the first icon sits at x 70, the second
            // at 0, the third at -70. LoseItem closes the gap a removal leaves, so that slot is free.
            m_itemPos.x = 140 - 70 * m_myItems.Count;
            go.transform.localPosition = m_itemPos;
            go.SetActive(true);
            go.animation.Stop();
            // Stops any warning animation and samples frame 0 to show the icon at rest.
            go.SampleAnimation(go.animation.clip, 0);
        }
    }

    void WarnItem(ItemTypes type)
    {
        GameObject go = Items.Find((item) => { return item.name == type.ToString(); });
        if (go != null && m_myItems.Contains(go))
        {
            go.animation.Play();
        }
    }

    void LoseItem(ItemTypes type)
    {
        GameObject go = Items.Find((item) => { return item.name == type.ToString(); });
        if (go != null && m_myItems.Contains(go))
        {
            m_myItems.Remove(go);
            go.SetActive(false);
            for (int i = 0; i < m_myItems.Count; i++)
            {
                m_itemPos.x = 70 - 70 * i;
                m_myItems[i].transform.localPosition = m_itemPos;
            }
        }
    }
    #endregion

    #region 事件处理
    // 获取道具
    void EventItemGetHandle(NotifyArgs e)
    {
        ItemGetWarnLoseArgs argv = e as ItemGetWarnLoseArgs;
        // Magnet and anti-magnet, and parachute and iron ball, exclude each other: getting one
        // removes the other's icon before the new one is added.
        switch (argv.Type)
        {
            case ItemTypes.AntiMagnet:
                LoseItem(ItemTypes.Magnet);
                break;
            case ItemTypes.Magnet:
                LoseItem(ItemTypes.AntiMagnet);
                break;
            case ItemTypes.Parachute:
                LoseItem(ItemTypes.IronBall);
                break;
            case ItemTypes.IronBall:
                LoseItem(ItemTypes.Parachute);
                break;
        }
        
        AddItem(argv.Type);
    }

    //道具给予警示
    void EventWarningHandle(NotifyArgs e)
    {
        ItemGetWarnLoseArgs argv = e as ItemGetWarnLoseArgs;
        WarnItem(argv.Type);
    }

    // 丢失道具
    void EventItemLoseHandle(NotifyArgs e)
    {
        ItemGetWarnLoseArgs argv = e as ItemGetWarnLoseArgs;
        LoseItem(argv.Type);
    }

    // 游戏结束处理
    void GameOverHandle(NotifyArgs e)
    {
        // Icons stay active but are posed at their clip's last frame; clearing the list lets the
        // next run add them again.
        m_myItems.Clear();
        CommonTools.ApplyAllItem(Items, (item) =>
        {
            item.SampleAnimation(item.animation.clip, item.animation.clip.length);
        });
    }
    #endregion

    /// <summary>
    /// 注册事件
    /// </summary>
    void RegisterEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventItemGet.ToString(), EventItemGetHandle);
        AddEventHandler(NotifyEventTypes.EventItemWarn.ToString(), EventWarningHandle);
        AddEventHandler(NotifyEventTypes.EventItemLose.ToString(), EventItemLoseHandle);
        AddEventHandler(NotifyEventTypes.GameOver.ToString(), GameOverHandle);
    }
}
