/*
 * Ties an item slot to one slot of an InvEquipment: it shows what that slot holds, and replacing
 * goes through equipment.Replace. Without equipment it shows nothing and returns the offered item
 * unchanged.
 */
using UnityEngine;

/// <summary>
/// This script belongs to the equipment inventory slot. It's essentially the same as the normal inventory
/// slot, but instead of being just an item its function is to work with the InvEquipment component to
/// manipulate a specific slot there.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	/// <summary>
	/// Selects which equipment slot this element reads and writes.
	/// </summary>
	public InvBaseItem.Slot slot;

	// Get the observed item -- the item in the equipment
	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	// Try to put item into the equipment
	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
