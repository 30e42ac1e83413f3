using UnityEngine;

/// <summary>
/// Example implementation of an Item Storage slot -- stores visible items.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	/// <summary>
	/// Shows the item at one index of a storage.
	/// </summary>
	public UIItemStorage storage;
	public int slot;

	/// <summary>
	/// Item that should be visible by default.
	/// </summary>

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// Set the new item in the storage array.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no storage assigned, nothing is stored and the offered item comes back unchanged.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
