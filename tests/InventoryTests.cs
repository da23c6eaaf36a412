/*
 * Checks the Inventory level: the items equipped at load, the random-equip button, the weapon
 * model under the Hand attachment and moving items between slots by clicking. Equipment finds the
 * scene's InvEquipment, and Label reads the UILabel text of a slot object named by its kind plus
 * "Slot". A click on a filled slot picks its item up and a later click places it, so a test that
 * picks one up puts it back.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class InventoryTests
{
	static InvEquipment Equipment => UnityEngine.Object.FindObjectOfType<InvEquipment>();
	static string Label(string slot) => GameObject.Find(slot).GetComponent<UILabel>().text;

	[Fact]
	public void TheListedItemsAreEquippedAtStart()
	{
		// Console output is captured only across the load and two frames, to check for the
		// unresolved ID message, then restored before the assertions.
		var log = new StringWriter();
		var console = Console.Out;
		Console.SetOut(log);
		Run.Level("Inventory");
		Run.Frames(2);
		Console.SetOut(console);

		Assert.Contains("Can't resolve the item ID of 7", log.ToString());
		Assert.Equal("Sword", Label("WeaponSlot"));
		Assert.Equal("Armor", Label("BodySlot"));
		var sword = Equipment.GetItem(InvBaseItem.Slot.Weapon);
		// Quality and item level are random, so only their ranges are checked.
		Assert.InRange((int)sword.quality, 0, 11);
		Assert.InRange(sword.itemLevel, 1, 10);
		Assert.Null(UnityEngine.Object.FindObjectOfType<EquipItems>());
	}

	[Fact]
	public void TheButtonEquipsARandomItemInItsSlot()
	{
		Run.Level("Inventory");
		Run.Frames(1);
		var before = new[] { Equipment.GetItem(InvBaseItem.Slot.Weapon), Equipment.GetItem(InvBaseItem.Slot.Body) };
		Run.Click("EquipRandomItem");
		var after = new[] { Equipment.GetItem(InvBaseItem.Slot.Weapon), Equipment.GetItem(InvBaseItem.Slot.Body) };
		// Finds the entry that is not one of the earlier items: index 0 is the weapon, 1 the body.
		// If the body changed, changed is 1, its Body slot must cast to 1, and before[0] must
		// still be the same weapon.
		int changed = Array.FindIndex(after, item => Array.IndexOf(before, item) < 0);
		Assert.Equal(changed, (int)after[changed].baseItem.slot);
		Assert.Same(before[1 - changed], after[1 - changed]);
		Assert.Equal(after[changed].name, Label(after[changed].baseItem.slot + "Slot"));
	}

	[Fact]
	public void TheAttachmentPointShowsTheEquippedWeapon()
	{
		Run.Level("Inventory");
		Run.Frames(1);
		var model = GameObject.Find("SwordModel(Clone)").transform;
		Assert.Equal("Hand", model.parent.name);
		Assert.Equal(Vector3.zero, model.localPosition);

		// Item ID 1 is expected to replace the sword model with an axe model under Hand.
		Equipment.Equip(new InvGameItem(1, InvDatabase.FindByID(1)));
		Run.Frames(1);
		Assert.Null(GameObject.Find("SwordModel(Clone)"));
		Assert.Equal("Hand", GameObject.Find("AxeModel(Clone)").transform.parent.name);
		Run.Click("WeaponSlot");
		Assert.Null(GameObject.Find("AxeModel(Clone)"));
		// The held item is shared by every slot: put it back.
		Run.Click("WeaponSlot");
	}

	[Fact]
	public void ItemsMoveBetweenSlotsOfTheirKind()
	{
		Run.Level("Inventory");
		Run.Frames(1);
		Run.Click("WeaponSlot");
		Assert.Equal("", Label("WeaponSlot"));
		// Clicking BodySlot while holding the sword leaves the armor there, since the sword is not
		// a body item.
		Run.Click("BodySlot");
		Assert.Equal("Armor", Label("BodySlot"));
		Run.Click("StorageSlot0");
		Assert.Equal("Sword", Label("StorageSlot0"));
		Run.Click("BodySlot");
		Run.Click("StorageSlot0");
		Assert.Equal("Armor", Label("StorageSlot0"));
		Assert.Equal("", Label("BodySlot"));
		Run.Click("WeaponSlot");
		Assert.Equal("Sword", Label("WeaponSlot"));
	}
}
