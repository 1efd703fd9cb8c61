/*
 * Stand-in for NGUI's inventory example classes that the example scripts in src call
 * (EquipItems, EquipRandomItem, UIEquipmentSlot): item templates, item instances, item databases,
 * an equipment holder and the abstract item slot.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>An item template kept in an InvDatabase.</summary>
public class InvBaseItem
{
    /// <summary>Where an item is worn.</summary>
    public enum Slot { None, Head, Body, Hands, Feet, Weapon, Shield, Trinket }

    /// <summary>The item's id within its database (the low 16 bits of a full item id).</summary>
    public int id16;
    public string name;
    public Slot slot = Slot.None;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
}

/// <summary>One item made from a template, with its own quality and level.</summary>
public class InvGameItem
{
    /// <summary>Twelve grades, lowest first.</summary>
    public enum Quality { Broken, Poor, Common, Good, Fine, Superior, Rare, Exceptional, Heroic, Epic, Mythic, Legendary }

    private int m_id;
    private InvBaseItem m_baseItem;

    public Quality quality = Quality.Common;
    public int itemLevel = 1;

    public InvGameItem(int id, InvBaseItem bi)
    {
        m_id = id;
        m_baseItem = bi;
    }

    public int baseItemID { get { return m_id; } }
    public InvBaseItem baseItem { get { return m_baseItem; } }
}

/// <summary>A list of item templates; every enabled database is listed in <see cref="list"/>.</summary>
public class InvDatabase : MonoBehaviour
{
    private static List<InvDatabase> m_list = new List<InvDatabase>();

    /// <summary>This database's id (the high bits of a full item id).</summary>
    public int databaseID;
    public List<InvBaseItem> items = new List<InvBaseItem>();

    /// <summary>The enabled databases.</summary>
    public static List<InvDatabase> list { get { return m_list; } }

    void OnEnable()
    {
        if (!m_list.Contains(this))
        {
            m_list.Add(this);
        }
    }

    void OnDisable()
    {
        m_list.Remove(this);
    }

    /// <summary>Finds a template by its full id: database id * 65536 + item id16. Null when unknown.</summary>
    public static InvBaseItem FindByID(int id)
    {
        int dbID = id >> 16;
        int itemID = id & 0xFFFF;
        foreach (InvDatabase db in m_list)
        {
            if (db.databaseID != dbID)
            {
                continue;
            }
            foreach (InvBaseItem item in db.items)
            {
                if (item.id16 == itemID)
                {
                    return item;
                }
            }
        }
        return null;
    }
}

/// <summary>The items an object wears, one per slot.</summary>
public class InvEquipment : MonoBehaviour
{
    private Dictionary<InvBaseItem.Slot, InvGameItem> m_items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    /// <summary>Puts the item (or null) into the slot and returns what was there before.</summary>
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        if (slot == InvBaseItem.Slot.None)
        {
            return item;
        }
        InvGameItem prev = GetItem(slot);
        m_items[slot] = item;
        return prev;
    }

    /// <summary>Wears the item in its template's slot; returns the item it replaced.</summary>
    public InvGameItem Equip(InvGameItem item)
    {
        if (item == null || item.baseItem == null)
        {
            return null;
        }
        return Replace(item.baseItem.slot, item);
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot)
    {
        InvGameItem item;
        return m_items.TryGetValue(slot, out item) ? item : null;
    }
}

/// <summary>A UI slot that shows an item and can swap it.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
    /// <summary>The item picked up by a click on a slot, carried until a click on a slot puts it there.</summary>
    public static InvGameItem draggedItem;

    protected abstract InvGameItem observedItem { get; }

    protected abstract InvGameItem Replace(InvGameItem item);

    /// <summary>Picks up the slot's item, or puts the carried one there and picks up what it held.</summary>
    void OnClick()
    {
        if (draggedItem != null || observedItem != null)
        {
            draggedItem = Replace(draggedItem);
        }
    }
}
