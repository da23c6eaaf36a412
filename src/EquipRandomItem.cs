using UnityEngine;

/// <summary>
/// Allows you to create a new weapon that will be immediately equipped.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Items are drawn only from the first database in the list.
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		// Make the weapon quality some random value
		int maxQuality = 12;

		// Create a new weapon with a random item level
		int baseIndex = Random.Range(0, items.Count);
		InvBaseItem bi = items[baseIndex];
		// The item's ID is its index in that list.
		InvGameItem gi = new InvGameItem(baseIndex, bi);
		// Quality falls in 0..11 because the int Random.Range excludes 12.
		gi.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);

		// Finally, equip it
		equipment.Equip(gi);
	}
}
