using UnityEngine;
using Xunit;

/// <summary>Level select, transitions, sound toggles, pause menu and HUD scaling.</summary>
public class MenuTests
{
	[Fact]
	public void LevelButtonsShowUpToTheSavedLevelAndLoadThroughTransitional()
	{
		// The saved LevelCounter is 1. After the first frame, the button with levelNum 2 is
		// expected hidden and the one with levelNum 1 shown.
		Host.Reset("MainMenu", "transitional");
		PlayerPrefs.SetInt("LevelCounter", 1);
		var locked = new GameObject("Level2").AddComponent<ButtonsStatus>();
		locked.levelNum = 2;
		var open = new GameObject("Level1");
		open.AddComponent<SpriteRenderer>();
		open.AddComponent<AudioSource>();
		var button = open.AddComponent<ButtonsStatus>();
		button.levelNum = 1;
		button.level = "Level1";
		button.pressed = new Sprite();
		Engine.Step();
		Assert.False(locked.gameObject.activeSelf);
		Assert.True(open.activeSelf);

		open.SendMessage("OnMouseEnter");
		Assert.True(open.audio.isPlaying);
		open.SendMessage("OnMouseDown");
		// The load asked for in OnMouseDown happens at the end of this frame. By then transitional
		// is current and TransScene.levelname names the chosen level.
		Engine.Step();
		Assert.Same(button.pressed, open.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("Level1", TransScene.levelname);
		Assert.Equal("transitional", Application.loadedLevelName);
	}

	[Fact]
	public void ClickedSceneLoadsItsLevelByWayOfTheTransition()
	{
		Host.Reset("MainMenu", "transitional", "Level2");
		Engine.Builders["transitional"] = () => new GameObject("Transition").AddComponent<TransScene>();
		var button = new GameObject("Play").AddComponent<ClickedScene>();
		button.level = "Level2";
		Engine.Step();
		button.gameObject.SendMessage("OnMouseDown");
		// This frame ends by loading transitional, whose builder adds a TransScene. The next frame
		// wakes that script, which is expected to load Level2 at that frame's end.
		Engine.Step();
		Assert.Equal("transitional", Application.loadedLevelName);
		Engine.Step();
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void OneTouchInsideTheBoxLoadsTheScene()
	{
		Host.Reset("MainMenu", "Level1");
		var cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		var box = new GameObject("Play");
		box.AddComponent<BoxCollider2D>();
		box.AddComponent<touchedscene>().lev = "Level1";
		// This is the centre of the 744 by 465 screen. The camera maps it to its own position at
		// the origin, inside the 1 by 1 box there, while (10, 10) maps about 7.8 units left and
		// 4.8 down, outside the box. Two touches at once are expected not to load the scene; one
		// touch is.
		var centre = new Touch { position = new Vector2(372, 232.5f) };
		Engine.Touches = new[] { new Touch { position = new Vector2(10, 10) } };
		Engine.Step();
		Engine.Touches = new[] { centre, centre };
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Engine.Touches = new[] { centre };
		Engine.Step();
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void SoundToggleFlipsListenerSpriteAndFlagAndLaterScenesFollowIt()
	{
		Host.Reset();
		var cam = new GameObject("Main Camera");
		var listener = cam.AddComponent<AudioListener>();
		var toggle = new GameObject("Sound");
		toggle.AddComponent<SpriteRenderer>();
		var sound = toggle.AddComponent<SoundDisable>();
		sound.thecamera = cam.AddComponent<Camera>();
		sound.enab = new Sprite();
		sound.disab = new Sprite();
		Engine.Step();

		toggle.SendMessage("OnMouseDown");
		Assert.False(listener.enabled);
		Assert.Same(sound.disab, toggle.GetComponent<SpriteRenderer>().sprite);
		Assert.False(SoundDisable.SoundEnabled);
		// SoundEnabled is static, so a toggle made after the flag was cleared is expected to
		// switch its own listener off when it starts.
		var later = new GameObject("Sound").AddComponent<SoundDisable>();
		var laterListener = later.gameObject.AddComponent<AudioListener>();
		later.thecamera = later.gameObject.AddComponent<Camera>();
		Engine.Step();
		Assert.False(laterListener.enabled);

		toggle.SendMessage("OnMouseDown");
		Assert.True(listener.enabled);
		Assert.Same(sound.enab, toggle.GetComponent<SpriteRenderer>().sprite);
		Assert.True(SoundDisable.SoundEnabled);
		var check = new GameObject("Check").AddComponent<CheckSound>();
		check.audiolisten = check.gameObject.AddComponent<AudioListener>();
		check.audiolisten.enabled = false;
		Engine.Step();
		Assert.True(check.audiolisten.enabled);
	}

	[Fact]
	public void PKeyPausesAndResumesAndTheMenuRetriesAndQuits()
	{
		Host.Reset("Level1");
		int builds = 0;
		Engine.Builders["Level1"] = () => builds++;
		new GameObject("Menu").AddComponent<Menu>();
		Engine.Step();
		// A press lasts a few frames, and it pauses once.
		Host.Hold(KeyCode.P, 2);
		Engine.Step();
		// With timeScale at 0, deltaTime is 0 and no fixed steps run, but OnGUI still runs every
		// frame, so the pause menu can be clicked.
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains(Engine.Drawn, d => d.Value == "Game Paused");
		// Press aims at the centre of the Quit button from the last OnGUI, and the next frame's
		// OnGUI answers the click.
		Engine.Press("Quit");
		Engine.Step();
		Assert.True(Engine.QuitCalled);
		Host.Hold(KeyCode.P);
		Engine.Step();
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain(Engine.Drawn, d => d.Value == "Game Paused");
		Host.Hold(KeyCode.P);
		Engine.Press("Rety");
		Engine.Step();
		// Neither Reset nor LoadLevel has built Level1 before this point, so the single counted
		// build comes from Rety reloading it.
		Assert.Equal(1, builds);
	}

	[Fact]
	public void HudIconsScaleAlikeWithTheScreen()
	{
		Host.Reset();
		Screen.width = 1920;
		Screen.height = 1080;
		var icons = new GameObject("HUD").AddComponent<GuiIcons>();
		icons.HPLo = new GameObject("HP");
		icons.CoinLo = new GameObject("Coin");
		Engine.Step();
		// Compared with the 744 by 465 screen that Host.Reset sets, each axis scales by its own
		// ratio: about 2.581 across and 2.323 up.
		var expected = new Vector3(1920 / 744f, 1080 / 465f, 1);
		Assert.Equal(expected, icons.HPLo.transform.localScale);
		Assert.Equal(expected, icons.CoinLo.transform.localScale);
	}

	[Fact]
	public void TextSizeFollowsTheScreenHeight()
	{
		Host.Reset();
		Screen.height = 930;
		var go = new GameObject("Text");
		go.AddComponent<GUIText>();
		go.AddComponent<SCalingText>().asd = 2;
		Engine.Step();
		Assert.Equal(80, go.guiText.fontSize);
	}
}
