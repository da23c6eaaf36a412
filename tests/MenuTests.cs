/*
 * Drives the Menu level with keyboard input: Right sets the KbHorizontal axis to 1 and runs two
 * frames, and Sfx reads the SfxPlayer clip to see which sound played last. The tests check
 * selection wrapping, disabled entries, loading Game and that only one GameMusic object exists.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	static void Right()
	{
		Input.axes["KbHorizontal"] = 1;
		Run.Frames(2);
	}

	static AudioSource Sfx => GameObject.Find("SfxPlayer").GetComponent<AudioSource>();

	[Fact]
	public void RightWrapsPastTheDisabledEntryAndPlayLoadsTheGame()
	{
		Run.Level("Menu");
		var menu = Object.FindObjectOfType<MenuManager>();
		Right();
		Assert.Equal("Options", menu.selectedButton.name);
		Assert.Equal("hover", Sfx.clip.name);
		// From Options, one more Right wraps back to index 0, stepping past the disabled entry.
		Right();
		Assert.Equal(0, menu.selectedIndex);

		Run.Press("KbStart");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("select", Sfx.clip.name);
		Run.Frames(1);
		Assert.Null(GameObject.Find("MenuAudio"));
	}

	[Fact]
	public void AnEntryWithAnEmptyMessageIsNotChosen()
	{
		Run.Level("Menu");
		Right();
		Run.Press("KbStart");
		Run.Frames(1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal("hover", Sfx.clip.name);
	}

	[Fact]
	public void ADisabledEntryIsSteppedPastWithoutInputAndNoneEnabledKeepsTheIndex()
	{
		Run.Level("Menu");
		var menu = Object.FindObjectOfType<MenuManager>();
		// With entry 0 disabled, one frame with no input moves the selection to Options.
		menu.buttons[0].enabled = false;
		Run.Frames(1);
		Assert.Equal("Options", menu.selectedButton.name);
		menu.buttons.ForEach(b => b.enabled = false);
		Run.Frames(1);
		Assert.Equal(1, menu.selectedIndex);
	}

	[Fact]
	public void GameMusicIsMadeOnce()
	{
		Run.Level("Menu");
		Run.Frames(2);
		// Reloading Menu must not make a second object tagged GameMusic.
		Application.LoadLevel("Menu");
		Run.Frames(3);
		Assert.Single(GameObject.FindGameObjectsWithTag("GameMusic"));
	}
}
