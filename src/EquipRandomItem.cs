/*
 * On each click, builds an item from a random entry of the first database's list, with random
 * quality and level, and equips it. Nothing happens without assigned equipment or with an empty
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Example script showing how to create a new item using its ID.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
	
		List<InvBaseItem> list = InvDatabase.list[0].items;
	
		if (list.Count == 0) return;
	
		int qualityLevels = 12;
	
		// Pick a random item
		int id = Random.Range(0, list.Count);
		// The random list index is also passed as the new item's ID.
		InvBaseItem baseItem = list[id];
	
		// We have an item ID -- create the item using its ID
		InvGameItem item = new InvGameItem(id, baseItem);
	
		// Random quality (you can assign it any way you like)
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);
	
		// Random level requirement (you can assign it any way you like)
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
	
		// Assign this item to the equipment
		equipment.Equip(item);
	}
}
