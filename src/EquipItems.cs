/*
 * Runs once on Start: each configured ID is looked up in InvDatabase and wrapped in a new
 * InvGameItem with random quality and level. Each item is then equipped on this object's
 * InvEquipment, which is added if missing. The component then destroys itself.
 */
using UnityEngine;

/// <summary>
/// This example shows how to assign an item to an InvEquipment component.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;
	
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// Integer Random.Range excludes the upper bound, so quality runs from 0 to 11.
			int qualityLevels = 12;
	
			// Run through all ancient items and assign them to this equipment
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem ancientItem = InvDatabase.FindByID(id);

				if (ancientItem != null)
				{
					// Generate a new item
					InvGameItem item = new InvGameItem(id, ancientItem);
	
					// Random quality (you can assign it any way you like)
					item.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);
	
					// Random level requirement (you can assign it any way you like)
					item.itemLevel = NGUITools.RandomRange(ancientItem.minItemLevel, ancientItem.maxItemLevel);
	
					// Assign this item to the equipment
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// Runs even when itemIDs is empty or null, so the component always removes itself after
		// Start.
		Destroy(this);
	}
}
