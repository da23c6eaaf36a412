// Builds each level's objects in code, as its scene would hold them, with blank placeholder
// textures and clips. The tests build their levels with the same builders.
using System.Collections.Generic;
using UnityEngine;

public static class Levels
{
	public static void Register()
	{
		Engine.levels["Menu"] = Menu;
		Engine.levels["Game"] = Game;
		Engine.levels["Inventory"] = Inventory;
		LayerMask.layers[8] = "HUD";
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static Camera MakeCamera()
	{
		var camera = Make("Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -5);
		return camera.AddComponent<Camera>();
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static void Menu()
	{
		MakeCamera();
		var menu = Make("Menu");
		var manager = menu.AddComponent<MenuManager>();
		manager.buttons = new List<MenuItens>
		{
			new MenuItens { item = Make("Play", menu), message = "LoadLevel", enabled = true },
			new MenuItens { item = Make("Options", menu), message = "", enabled = true },
			new MenuItens { item = Make("Credits", menu), message = "ShowCredits", enabled = false },
		};

		var wipe = Make("Wipe");
		wipe.transform.localScale = new Vector3(20, 12, 1);
		wipe.AddComponent<Renderer>();
		wipe.AddComponent<TransitionObject>().lerpStep = 3;
		var transition = menu.AddComponent<TransitionManager>();
		transition.levelToLoad = "Game";
		transition.transitionObject = Engine.Prefab(wipe);

		var audio = Make("MenuAudio");
		audio.AddComponent<AudioSource>();
		Make("SfxPlayer", audio).AddComponent<AudioSource>();
		var menuAudio = audio.AddComponent<MenuAudioBehaviour>();
		menuAudio.hoverSound = Clip("hover");
		menuAudio.selectSound = Clip("select");
		menuAudio.killOnLevelName = "Game";

		var music = Make("GameMusic");
		music.tag = "GameMusic";
		var sound = music.AddComponent<SoundManager>();
		sound.musicPlayer = Make("MusicPlayer", music).AddComponent<AudioSource>();
		sound.sfxPlayer = Make("EffectsPlayer", music).AddComponent<AudioSource>();
		music.AddComponent<PersistentObject>();
		manager.gameMusicPrefab = Engine.Prefab(music);
	}

	static UILabel Label(string name, string text, bool active)
	{
		var label = Make(name).AddComponent<UILabel>();
		label.text = text;
		label.gameObject.SetActive(active);
		return label;
	}

	static void Trigger(GameObject g, float width, float height)
	{
		var box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = true;
	}

	static void Game()
	{
		var camera = MakeCamera();
		var game = Make("GameController").AddComponent<MainGameController>();

		var tile = Make("Tile");
		tile.AddComponent<BoxCollider2D>().size = new Vector2(3, 10);
		game.infinityBackgorundPrefab = Engine.Prefab(tile);
		var obstacle = Make("Obstacle");
		obstacle.tag = "Obstacles";
		Trigger(Make("Block", obstacle, 0, 3), 1, 4);
		Trigger(Make("Block", obstacle, 0, -3), 1, 4);
		Trigger(Make("Point", obstacle), 0.2f, 2);
		game.obsctaclePrefab = Engine.Prefab(obstacle);
		var backgrounds = Make("BackgroundController");
		backgrounds.AddComponent<BackgroundController>().backgrounds = new[] { new Texture { name = "day" }, new Texture { name = "night" } };
		backgrounds.AddComponent<PersistentObject>();
		game.bgControllerPrefab = Engine.Prefab(backgrounds);

		game.backgroundContainer = Make("Backgrounds");
		game.obstacleContainer = Make("ObstacleContainer", game.backgroundContainer);
		game.pointsLabel = Label("PointsLabel", "", false);
		game.readyLabel = Label("ReadyLabel", "Ready?", true);
		game.gameOverLabel = Label("GameOverLabel", "Game Over", false);
		game.bestScoreLabel = Label("BestScoreLabel", "", false);

		game.restartButton = Make("RestartButton", null, 0, -3);
		game.restartButton.layer = LayerMask.NameToLayer("HUD");
		game.restartButton.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
		game.restartButton.SetActive(false);
		Make("ButtonController").AddComponent<ButtonController>().cameraToCastRays = camera;

		var player = Make("Player", null, -2, 0);
		player.AddComponent<PlayerController>();
		player.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		var parallax = Make("Parallax");
		parallax.AddComponent<Renderer>();
		parallax.AddComponent<ParallaxTextures>();
		var masterAudio = Make("MasterAudio");
		masterAudio.AddComponent<DarkTonic.MasterAudio.MasterAudio>();
		Make("point", masterAudio).AddComponent<AudioSource>().clip = Clip("point");
	}

	static InvBaseItem Item(string name, InvBaseItem.Slot slot, GameObject attachment) =>
		new InvBaseItem { name = name, slot = slot, minItemLevel = 1, maxItemLevel = 10, attachment = attachment };

	static void Inventory()
	{
		var database = Make("Database").AddComponent<InvDatabase>();
		database.items.Add(Item("Sword", InvBaseItem.Slot.Weapon, Engine.Prefab(Make("SwordModel"))));
		database.items.Add(Item("Axe", InvBaseItem.Slot.Weapon, Engine.Prefab(Make("AxeModel"))));
		database.items.Add(Item("Armor", InvBaseItem.Slot.Body, null));

		var character = Make("Character");
		var equipment = character.AddComponent<InvEquipment>();
		character.AddComponent<EquipItems>().itemIDs = new[] { 0, 2, 7 };
		Make("Hand", character, 1, 0).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		Make("EquipRandomItem").AddComponent<EquipRandomItem>().equipment = equipment;

		foreach (var slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Body })
		{
			var equipmentSlot = Make(slot + "Slot").AddComponent<UIEquipmentSlot>();
			equipmentSlot.equipment = equipment;
			equipmentSlot.slot = slot;
			equipmentSlot.label = equipmentSlot.gameObject.AddComponent<UILabel>();
		}
		var storage = Make("Storage").AddComponent<UIItemStorage>();
		storage.maxItemCount = 2;
		for (int i = 0; i < storage.maxItemCount; i++)
		{
			var storageSlot = Make("StorageSlot" + i).AddComponent<UIStorageSlot>();
			storageSlot.storage = storage;
			storageSlot.slot = i;
			storageSlot.label = storageSlot.gameObject.AddComponent<UILabel>();
		}
	}
}
