// Stand-in for NGUI's label and inventory classes, written from their callers here: it keeps the
// items and slots, and a label prints its text in place of drawing it.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	string mShown = "";

	// Prints the text when what it would draw changes.
	void Update ()
	{
		if (text == mShown) return;
		mShown = text;
		Debug.Log(name + ": " + text);
	}
}

public static class NGUITools
{
	/// <summary>
	/// Both ends are included.
	/// </summary>

	public static int RandomRange (int min, int max) { return Random.Range(min, max + 1); }
}

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { Weapon, Body }

	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Lowest = 0, Highest = 11 }

	public readonly int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem (int id, InvBaseItem bi) { this.id = id; baseItem = bi; }

	public string name { get { return baseItem.name; } }
}

public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake ()
	{
		list.RemoveAll(db => db == null);
		list.Add(this);
	}

	/// <summary>
	/// An item's ID is its index in the items list.
	/// </summary>

	public static InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list)
			if (db != null && id >= 0 && id < db.items.Count) return db.items[id];
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>
	/// Returns what the slot held; an item of another slot is handed back unchanged.
	/// </summary>

	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;

		foreach (InvAttachmentPoint ap in GetComponentsInChildren<InvAttachmentPoint>())
			if (ap.slot == slot) ap.Attach(item != null ? item.baseItem.attachment : null);
		return prev;
	}

	public InvGameItem Equip (InvGameItem item) { return Replace(item.baseItem.slot, item); }

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		InvGameItem item;
		mItems.TryGetValue(slot, out item);
		return item;
	}
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	Dictionary<int, InvGameItem> mItems = new Dictionary<int, InvGameItem>();

	public InvGameItem GetItem (int index)
	{
		InvGameItem item;
		mItems.TryGetValue(index, out item);
		return item;
	}

	public InvGameItem Replace (int index, InvGameItem item)
	{
		if (index < 0 || index >= maxItemCount) return item;
		InvGameItem prev = GetItem(index);
		mItems[index] = item;
		return prev;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;

	// The item held on the cursor, shared by every slot.
	static InvGameItem mHeld;

	abstract protected InvGameItem observedItem { get; }
	abstract protected InvGameItem Replace (InvGameItem item);

	void Update ()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = (item != null) ? item.name : "";
	}

	void OnClick () { mHeld = Replace(mHeld); }
}
