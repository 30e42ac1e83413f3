/*
 * On click, picks a random base item from the first database's list, rolls its quality and level,
 * and equips it. It does nothing without equipment or when the list is empty.
 */
using UnityEngine;

/// <summary>
/// Example script demonstrating how you can equip random items.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick()
	{
		if (equipment == null) return;
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int maxQuality = 12;

		int baseItemID = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[baseItemID];
		InvGameItem item = new InvGameItem(baseItemID, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
