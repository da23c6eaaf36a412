using UnityEngine;
using Xunit;

public class AudioAndTransitionTests
{
	static AudioClip Clip(string name) => new AudioClip { name = name };

	static SoundManager Music()
	{
		Run.Level("Menu");
		Run.Frames(1);
		return SoundManager.instance;
	}

	[Fact]
	public void AFadedSwapFadesOutToTheNewestClipAndBackIn()
	{
		var sound = Music();
		sound.PlayMusic(Clip("a"));
		Assert.Equal("a", sound.musicPlayer.clip.name);
		sound.PlayMusic(Clip("b"), true, true);
		Run.Frames(2);
		Assert.Equal("a", sound.musicPlayer.clip.name);
		Assert.True(sound.musicPlayer.volume < 1);
		sound.PlayMusic(Clip("c"), true, true);
		Run.Until(() => sound.musicPlayer.clip.name == "c");
		Assert.True(sound.musicPlayer.volume < 1);
		Run.Until(() => !sound.fadeRequested);
		Assert.Equal(1, sound.musicPlayer.volume);
		Assert.True(sound.musicPlayer.isPlaying);
	}

	[Fact]
	public void StopsEffectsAndVolumes()
	{
		var sound = Music();
		sound.PlayMusic(Clip("a"));
		sound.StopMusic(true);
		Run.Until(() => !sound.fadeRequested);
		Assert.False(sound.musicPlayer.isPlaying);
		sound.PlayMusic(Clip("b"), true, true);
		Run.Until(() => !sound.fadeRequested);
		Assert.True(sound.musicPlayer.isPlaying);
		Assert.Equal("b", sound.musicPlayer.clip.name);
		sound.StopMusic();
		Assert.False(sound.musicPlayer.isPlaying);

		sound.PlaySfx(Clip("hit"));
		Assert.True(sound.sfxPlayer.isPlaying);
		sound.SetMusicVolume(1.4f);
		sound.SetSoundVolume(-1);
		Assert.Equal(1, sound.musicPlayer.volume);
		Assert.Equal(0, sound.sfxPlayer.volume);
	}

	[Fact]
	public void AForwardWipeLoadsItsLevelWhenItCovers()
	{
		Run.Level("Menu");
		var manager = TransitionManager.instance;
		manager.LoadWithTransition("Game", TransitionDirection.FORWARD);
		Run.Frames(1);
		var wipe = manager.transition.transform;
		Assert.True(wipe.position.x > Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x);
		Run.Until(() => Application.loadedLevelName == "Game");
		Assert.True(wipe.position.x <= 0);
		Run.Frames(300);
		Assert.True(wipe.gameObject != null);
		Assert.InRange(wipe.position.x, wipe.GetComponent<TransitionObject>().finalPosition.x, -40);
	}

	[Fact]
	public void ABackwardWipeStartsOverWhenCalledAgainAndIdleRemovesIt()
	{
		Run.Level("Menu");
		var manager = TransitionManager.instance;
		manager.LoadWithTransition("Game", TransitionDirection.BACKWARDS);
		Run.Frames(3);
		var first = manager.transition;
		manager.LoadWithTransition("Inventory", TransitionDirection.BACKWARDS);
		Run.Frames(1);
		Assert.True(first == null);
		Assert.True(manager.transition.transform.position.x < Camera.main.ScreenToWorldPoint(new Vector3(-Screen.width, 0, 0)).x);
		Run.Until(() => Application.loadedLevelName == "Inventory");
		Assert.True(manager.transition.transform.position.x >= 0);
		manager.state = TransitionManager.states.IDLE;
		Run.Frames(1);
		Assert.True(manager.transition == null);
	}

	[Fact]
	public void OnlyAPersistentObjectLivesThroughALoad()
	{
		Run.Level("Menu");
		Run.Frames(2);
		Application.LoadLevel("Inventory");
		Run.Frames(1);
		Assert.NotNull(GameObject.Find("GameMusic"));
		Assert.Null(GameObject.Find("Camera"));
	}
}
