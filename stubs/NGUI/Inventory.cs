// Stand-in for NGUI's example inventory scripts that EquipItems, EquipRandomItem, UIEquipmentSlot and
// UIStorageSlot build on: InvStat, InvBaseItem, InvGameItem, InvDatabase, InvEquipment, UIItemSlot and
// UIItemStorage, as in the NGUI examples (item databases in the scene, slots showing an item's name and icon).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>An item kind in a database: id16 within its database, name, the slot it is worn in and level range.</summary>
[Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulder, Bracers, Boots, Trinket, _LastDoNotUse }
	public int id16;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1, maxItemLevel = 50;
	public UIAtlas iconAtlas;
	public string iconName = "";
}

/// <summary>An item a player holds: a base item (by id: database id &lt;&lt; 16 | id16) with a quality and a level.</summary>
[Serializable]
public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary, _LastDoNotUse }
	[SerializeField] int mBaseItemID;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	InvBaseItem mBaseItem;

	public InvGameItem(int id, InvBaseItem bi) { mBaseItemID = id; mBaseItem = bi; }

	public int baseItemID { get { return mBaseItemID; } }
	public InvBaseItem baseItem { get { if (mBaseItem == null) mBaseItem = InvDatabase.FindByID(mBaseItemID); return mBaseItem; } }
	public string name { get { return baseItem == null ? null : quality + " " + baseItem.name; } }

	public Color color
	{
		get
		{
			switch (quality)
			{
				case Quality.Cursed: return Color.red;
				case Quality.Broken: return new Color(0.4f, 0.2f, 0.2f);
				case Quality.Damaged: return new Color(0.4f, 0.4f, 0.4f);
				case Quality.Worn: return new Color(0.7f, 0.7f, 0.7f);
				case Quality.Sturdy: return new Color(1f, 1f, 1f);
				case Quality.Polished: return new Color(0.67f, 0.87f, 0.67f);
				case Quality.Improved: return new Color(0.33f, 0.87f, 0.33f);
				case Quality.Crafted: return new Color(0.2f, 0.73f, 0.2f);
				case Quality.Superior: return new Color(0.2f, 0.6f, 0.87f);
				case Quality.Enchanted: return new Color(0.47f, 0.4f, 0.93f);
				case Quality.Epic: return new Color(0.6f, 0.27f, 0.87f);
				case Quality.Legendary: return new Color(1f, 0.53f, 0f);
			}
			return Color.white;
		}
	}
}

/// <summary>A database of base items in the scene; the active ones are listed and searched by id.</summary>
public class InvDatabase : MonoBehaviour
{
	public int databaseID;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list { get { return FindObjectsOfType<InvDatabase>(); } }

	InvBaseItem GetItem(int id16) { return items.Find(i => i.id16 == id16); }

	/// <summary>The item with id (databaseID &lt;&lt; 16 | id16), or null.</summary>
	public static InvBaseItem FindByID(int id32)
	{
		foreach (InvDatabase db in list) if (db.databaseID == id32 >> 16) return db.GetItem(id32 & 0xFFFF);
		return null;
	}
}

/// <summary>What a character wears: one item per slot.</summary>
public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems;

	/// <summary>Puts the item in the slot and returns what was there; an item made for another slot is returned unequipped.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem baseItem = item != null ? item.baseItem : null;
		if (slot == InvBaseItem.Slot.None)
		{
			if (item != null) Debug.LogWarning("Can't equip \"" + item.name + "\" because it doesn't specify an item slot");
			return item;
		}
		if (baseItem != null && baseItem.slot != slot) return item;
		if (mItems == null) mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];
		InvGameItem prev = mItems[(int)slot - 1];
		mItems[(int)slot - 1] = item;
		return prev;
	}

	/// <summary>Equips the item in its base item's slot; returns the item it replaced.</summary>
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null) return null;
		if (item.baseItem != null) return Replace(item.baseItem.slot, item);
		Debug.LogWarning("Can't resolve the item ID of " + item.baseItemID);
		return item;
	}
	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		int index = (int)slot - 1;
		return slot != InvBaseItem.Slot.None && mItems != null && index < mItems.Length ? mItems[index] : null;
	}
}

/// <summary>
/// A slot showing one item: each frame, when the observed item changed, the label shows its name and
/// the icon its sprite. A click picks the item up; a click on another slot puts it there (swapping).
/// </summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UISprite icon;
	public UIWidget background;
	public UILabel label;
	public AudioClip grabSound, placeSound, errorSound;
	InvGameItem mItem;
	string mText = "";
	static InvGameItem mDraggedItem;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		if (mDraggedItem != null) OnDrop(null);
		else if (mItem != null) { mDraggedItem = Replace(null); if (mDraggedItem != null) NGUITools.PlaySound(grabSound); }
	}

	void OnDrop(GameObject go)
	{
		InvGameItem item = Replace(mDraggedItem);
		if (mDraggedItem == item) NGUITools.PlaySound(errorSound);
		else if (item != null) NGUITools.PlaySound(grabSound);
		else NGUITools.PlaySound(placeSound);
		mDraggedItem = item;
	}

	void Update()
	{
		InvGameItem i = observedItem;
		if (mItem == i) return;
		mItem = i;
		InvBaseItem baseItem = i != null ? i.baseItem : null;
		if (label != null)
		{
			string itemName = i != null ? i.name : null;
			if (string.IsNullOrEmpty(mText)) mText = label.text;
			label.text = itemName ?? mText;
		}
		if (icon != null)
		{
			if (baseItem == null || baseItem.iconAtlas == null) icon.enabled = false;
			else { icon.atlas = baseItem.iconAtlas; icon.spriteName = baseItem.iconName; icon.enabled = true; icon.MakePixelPerfect(); }
		}
		if (background != null) background.color = i != null ? i.color : Color.white;
	}
}

/// <summary>A fixed number of item places; at Start it makes a grid of slots from the template.</summary>
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8, maxRows = 4, maxColumns = 4;
	public GameObject template;
	public UIWidget background;
	public int spacing = 128, padding = 10;
	List<InvGameItem> mItems = new List<InvGameItem>();

	public List<InvGameItem> items { get { while (mItems.Count < maxItemCount) mItems.Add(null); return mItems; } }
	public InvGameItem GetItem(int slot) { return slot >= 0 && slot < items.Count ? mItems[slot] : null; }
	/// <summary>Puts the item at the index and returns what was there; beyond maxItemCount the item comes back.</summary>
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		InvGameItem prev = items[slot];
		mItems[slot] = item;
		return prev;
	}

	void Start()
	{
		if (template == null) return;
		int count = 0;
		float w = 0f, h = 0f;
		for (int y = 0; y < maxRows && count < maxItemCount; ++y)
			for (int x = 0; x < maxColumns && count < maxItemCount; ++x)
			{
				GameObject go = NGUITools.AddChild(gameObject, template);
				go.transform.localPosition = new Vector3(padding + (x + 0.5f) * spacing, -padding - (y + 0.5f) * spacing, 0f);
				// The slot class (UIStorageSlot) is the game's own; its storage and index are its public fields.
				Component slot = go.GetComponent("UIStorageSlot");
				if (slot != null)
				{
					slot.GetType().GetField("storage").SetValue(slot, this);
					slot.GetType().GetField("slot").SetValue(slot, count);
				}
				w = Math.Max(w, padding * 2f + (x + 1) * spacing);
				h = Math.Max(h, padding * 2f + (y + 1) * spacing);
				++count;
			}
		if (background != null) background.SetDimensions(Mathf.RoundToInt(w), Mathf.RoundToInt(h));
	}
}
