/*
 * At startup, looks up each configured base item ID in InvDatabase, gives it a random quality and
 * level, and equips it on this object's InvEquipment, adding that component if needed. It then
 * removes itself, so it runs once.
 */
using UnityEngine;

/// <summary>
/// Example script demonstrating how you can equip items on characteres.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int baseItemID = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(baseItemID);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(baseItemID, baseItem);
					// Integer Random.Range excludes its maximum, so quality ranges from 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					equipment.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + baseItemID);
			}
		}

		// Doesn't need the component anymore
		Destroy(this);
	}
}
