using UnityEngine;

/// <summary>
/// Example implementation of an Equipment Slot item slot -- stores visible equipped items.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Shows the item in one equipment slot.
	/// </summary>
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Item that should be visible by default.
	/// </summary>

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// Set the new equipped item.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment assigned, nothing is stored and the offered item is returned as is.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
