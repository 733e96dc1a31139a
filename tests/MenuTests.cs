using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in scene and the scripts' static I fields are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each menu task, in the scene the example builds, then the rules they rest on.</summary>
public class MenuTests
{
	public MenuTests()
	{
		// With the prefs empty, any value the first assertions find was written by the scene's own
		// scripts during their Starts.
		PlayerPrefs.DeleteAll();
		Start();
	}

	/// <summary>Loads the menu scene afresh, keeping the prefs, and lets it settle.</summary>
	static void Start()
	{
		Engine.Reset();
		MenuScene.Build();
		// One second is 32 frames of 1/32 s: Starts run in the first, and coroutines started there
		// have 31 more frames to move on.
		Engine.Run(1f);
	}

	static GameObject Find(string name) { return GameObject.Find(name); }
	static UIWidget Widget(string panel) { return Find(panel).GetComponent<UIWidget>(); }
	/// <summary>
	/// A panel counts as shown only when its widget draws and is fully opaque, and as hidden only
	/// when it is disabled and at alpha 0; a half-faded panel fails both.
	/// </summary>
	static bool Shows(string panel) { return Widget(panel).enabled && Widget(panel).alpha == 1f; }
	static bool Hidden(string panel) { return !Widget(panel).enabled && Widget(panel).alpha == 0f; }

	/// <summary>Whether the level's lock, then each of its stars, is active.</summary>
	static bool[] Sprites(int level)
	{
		// The order is the order MenuScene.LevelButton adds the children in, since Transform
		// enumerates its children list as they were added.
		return C_HUDLevels.I.levelButtons[level].transform.Select(t => t.gameObject.activeSelf).ToArray();
	}

	static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// Console.Out is swapped only for the action and restored in finally, so a failing action
		// still leaves later output on the real console; Debug.LogError writes to standard error
		// and is not captured.
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	[Fact]
	public void LevelSelectOpensWithSeededDefaults()
	{
		// Expected seeds: the bool for level 0 false and for level 5 true with score 3; the sprite
		// rows show level 0 without its lock and level 5 with its lock and all three stars.
		Assert.Equal(1, PlayerPrefs.GetInt("locked"));
		Assert.False(PlayerPrefsX.GetBool("level0"));
		Assert.True(PlayerPrefsX.GetBool("level5"));
		Assert.Equal(3, PlayerPrefs.GetInt("level5score"));
		Assert.Equal(new[] { false, true, true, true }, Sprites(0));
		Assert.Equal(new[] { true, true, true, true }, Sprites(5));
		Assert.NotNull(Find("Tab-1"));
		// Tab-2 is expected inactive and both toggles enabled once every button has read its
		// state.
		Assert.Null(Find("Tab-2"));
		Assert.True(Find("Toggle-1").GetComponent<UIToggle>().enabled && Find("Toggle-2").GetComponent<UIToggle>().enabled);
	}

	[Fact]
	public void LevelProgressIsSavedAndShown()
	{
		C_HUDLevels levels = C_HUDLevels.I;
		levels.SetGameLevelUnLocked(1);
		levels.SetGameLevelRating(1, 1);
		levels.SetGameBestStreak(7);
		// Both SetLevelGroup calls run before the sprite check, which expects level 1 with no lock
		// and only its first star.
		levels.SetLevelGroupLockState();
		levels.SetLevelGroupRateState();
		Assert.False(levels.GetGameLevelUnLocked(1));
		Assert.Equal(1, levels.GetGameLevelRating(1));
		Assert.Equal(7, levels.GetGameBestStreak());
		Assert.Equal(new[] { false, true, false, false }, Sprites(1));
	}

	[Fact]
	public void OpenLevelClickStartsItAndGoBackReturns()
	{
		// The level panel is made opaque by hand so Shows("Levels") can be judged, and Button-2 is
		// unlocked and the locks refreshed, since LoadByLevelNumber returns at once while the
		// button's lock sprite is active.
		C_HUDLevels.I.PT.SetAlpha(1f);
		C_HUDLevels.I.SetGameLevelUnLocked(2);
		C_HUDLevels.I.SetLevelGroupLockState();
		// Command finds Button-2 by name and calls OnClickedLevelButton on whichever of its
		// components declares it.
		MenuScene.Command("Button-2 OnClickedLevelButton");
		Engine.Run(0.5f);
		Assert.Equal(2, GameManager.I.GameLevel);
		Assert.Equal("2", C_HUDShowLevel.I.childGameLevelDigits.text);
		Assert.True(Hidden("Levels") && Shows("Game") && Shows("ShowLevel"));
		// GoBack is expected to bring back the Levels panel that LoadByLevelNumber pushed with
		// ContainersToGoBackToLater.
		UIManager.I.GoBack();
		Engine.Run(0.5f);
		Assert.True(Shows("Levels") && Hidden("Game"));
	}

	[Fact]
	public void LockedLevelClickStartsNothing()
	{
		C_HUDLevels.I.PT.SetAlpha(1f);
		// The test relies on Button-1's lock being active by default; LoadByLevelNumber then
		// returns before it sets GameLevel or pushes anything for GoBack.
		MenuScene.Command("Button-1 OnClickedLevelButton");
		Engine.Run(0.5f);
		Assert.Equal(0, GameManager.I.GameLevel);
		Assert.True(Shows("Levels") && Hidden("Game"));
		Assert.Empty(UIManager.I.LastWindows);
	}

	[Fact]
	public void GameLevelNamesTheSceneAndCharacterIsReapplied()
	{
		GameControl control = Find("GameControl").GetComponent<GameControl>();
		// Levels are expected to map to scenes out of numeric order: level 2 loads Scene_4, levels
		// 3 and 4 load Scene_2 and Scene_3.
		string[] scenes = { "Scene_1", "Scene_4", "Scene_2", "Scene_3" };
		for (int level = 1; level <= 4; level++)
		{
			GameManager.I.GameLevel = level;
			control.SwapOutLevels();
			Assert.Equal(scenes[level - 1], Application.loadedLevelName);
		}
		// The match relies on the object's name, Player, standing just before "reapplies" in
		// ControllerScriptCS's message, which Debug.Log writes to the captured console.
		Assert.Contains("Player reapplies the character", Output(control.SwapOutCharacters));
	}

	[Fact]
	public void GameLevelOutsideOneToFourLoadsNothing()
	{
		foreach (int level in new[] { 0, 5 })
		{
			GameManager.I.GameLevel = level;
			Find("GameControl").GetComponent<GameControl>().SwapOutLevels();
		}
		// Still null because Engine.Reset cleared it and neither level 0 nor level 5 is expected
		// to load anything.
		Assert.Null(Application.loadedLevelName);
	}

	[Fact]
	public void PanelFadesAndStopsDrawingAtAlphaZero()
	{
		PanelTween pt = C_HUDMainMenu.I.PT;
		pt.FadeContainerIn();
		Engine.Run(0.5f);
		Assert.True(Shows("MainMenu"));
		pt.FadeContainerToAlpha(0.5f);
		Engine.Run(0.5f);
		Assert.True(pt.Alpha == 0.5f && Widget("MainMenu").enabled);
		pt.FadeContainerOut();
		Engine.Run(0.5f);
		Assert.True(Hidden("MainMenu"));
		pt.FadeContainerOutIn();
		// FadeContainerOutIn is expected to drop the alpha to 0 at once, before any frame runs.
		Assert.Equal(0f, pt.Alpha);
		Engine.Run(0.5f);
		Assert.True(Shows("MainMenu"));
		pt.FadeContainerOutWithTime(1f);
		Engine.Run(0.5f);
		// Exact float equality holds because 1/32 s steps add up exactly: 16 frames of a 1 s tween
		// give factor 0.5.
		Assert.Equal(0.5f, pt.Alpha);
		Engine.Run(0.5f);
		Assert.True(Hidden("MainMenu"));
		pt.SetAlpha(0.3f);
		// SetAlpha above zero is expected to switch the widget back on immediately.
		Assert.True(pt.Alpha == 0.3f && Widget("MainMenu").enabled);
	}

	[Fact]
	public void InterruptingFadeStartsFromCurrentAlpha()
	{
		PanelTween pt = C_HUDMainMenu.I.PT;
		pt.FadeContainerIn();
		// 0.05 / (1/32) is 1.6, which Math.Round makes 2 frames, so the fade-in is only partway
		// when it is reversed.
		Engine.Run(0.05f);
		float reached = pt.Alpha;
		pt.FadeContainerOut();
		Engine.Frame();
		// One frame later the alpha must lie below the reached value yet above zero, so the
		// fade-out has to begin where the fade-in stopped rather than from 1 or from 0.
		Assert.InRange(pt.Alpha, 0.01f, reached - 0.01f);
		Engine.Run(0.5f);
		Assert.True(Hidden("MainMenu"));
	}

	[Fact]
	public void PanelGroupsFadeAndGoBack()
	{
		UIManager ui = UIManager.I;
		ui.FadeInContainers(C_HUDMissions.I.PT, C_HUDSettings.I.PT);
		ui.FadeOutContainers(C_HUDStart.I.PT);
		Engine.Run(0.5f);
		Assert.True(Shows("Missions") && Shows("Settings") && Hidden("Start"));
		ui.FadeOutContainerWithTime(C_HUDMissions.I.PT, 1f);
		Engine.Run(0.5f);
		Assert.Equal(0.5f, Widget("Missions").alpha);
		// Start is pushed before everything fades out, so GoBack has exactly one entry to bring
		// back and the stack is empty afterwards.
		ui.ContainersToGoBackToLater(C_HUDStart.I.PT);
		ui.FadeOutAllContainers();
		Engine.Run(1f);
		Assert.True(Hidden("Missions") && Hidden("Settings") && Hidden("TitleLogo"));
		ui.GoBack();
		Engine.Run(0.5f);
		Assert.True(Shows("Start"));
		Assert.Empty(ui.LastWindows);
	}

	[Fact]
	public void GoBackWithEmptyStackChangesNothing()
	{
		// With nothing pushed, GoBack is expected to leave the two panels Build left opaque as
		// they are.
		UIManager.I.GoBack();
		Engine.Run(0.5f);
		Assert.True(Shows("TitleLogo") && Shows("Start"));
	}

	[Fact]
	public void ClosingAPanelReturnsToMainMenu()
	{
		Action[] closes = { C_HUDMissions.I.OnCloseMissions, C_HUDSettings.I.OnCloseSettings, C_HUDShopMain.I.OnCloseShopMain, C_HUDTutorial.I.OnClose };
		string[] panels = { "Missions", "Settings", "ShopMain", "Tutorial" };
		for (int i = 0; i < panels.Length; i++)
		{
			// Each close handler gets a fresh arrangement: its panel opaque and the main menu at
			// alpha 0.
			Find(panels[i]).GetComponent<PanelTween>().SetAlpha(1f);
			C_HUDMainMenu.I.PT.SetAlpha(0f);
			closes[i]();
			Engine.Run(0.5f);
			Assert.True(Shows("MainMenu") && Hidden(panels[i]), panels[i]);
		}
	}

	[Fact]
	public void StartGivesWayToCharacterSelect()
	{
		C_HUDStart.I.DisplayCharacterSelect();
		Engine.Run(0.5f);
		Assert.True(Hidden("Start") && Shows("CharacterSelect"));
		// MenuCritters was created inactive by Build, so this shows DisplayCharacterSelect
		// activating it.
		Assert.True(GameManager.I.menuCritters.activeSelf);
	}

	[Fact]
	public void PauseMenuHomeReturnsToMainMenu()
	{
		UIManager.I.FadeInContainers(C_HUDGame.I.PT, C_HUDPauseMenu.I.PT);
		Engine.Run(0.5f);
		C_HUDPauseMenu.I.DisplayHome();
		Engine.Run(0.5f);
		Assert.True(Hidden("Game") && Hidden("PauseMenu") && Shows("MainMenu"));
		// Application.LoadLevel(0) here only records the index and sends OnLevelWasLoaded; no
		// scene is replaced.
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void RateUsOpensPagesThenReturnsToLevelSelect()
	{
		C_HUDRateUs.I.PT.SetAlpha(1f);
		// Output captures the line Application.OpenURL logs, so only the start of the address is
		// checked.
		Assert.StartsWith("Opens http://", Output(C_HUDRateUs.I.ClickedMoreGames));
		Assert.StartsWith("Opens https://play.google.com/", Output(C_HUDRateUs.I.ClickedRateUs));
		Engine.Run(0.5f);
		Assert.True(Hidden("RateUs") && Shows("Levels"));
	}

	[Fact]
	public void MessagePanelShowsText()
	{
		C_HUDMessages.I.SetMessageText("Well done");
		// The panel's own UIWidget is not a UILabel, so the lookup lands on the Label child Build
		// added.
		Assert.Equal("Well done", C_HUDMessages.I.GetComponentInChildren<UILabel>().text);
	}

	[Fact]
	public void LevelNumberLabelShowsLevel()
	{
		C_HUDShowLevel.I.SetGameLevel(4);
		Assert.Equal("4", C_HUDShowLevel.I.childGameLevelDigits.text);
	}

	[Fact]
	public void BestStreakBadgeShowsAndAnimates()
	{
		C_HUDLevels.I.SetGameBestStreak(4);
		// Start rebuilds the scene with the saved streak kept, so the badge's label must read 4
		// from its first enable.
		Start();
		C_HUDShowBestStreak badge = C_HUDShowBestStreak.I;
		Assert.Equal("4", badge.gameStreakDigit.text);
		badge.SetGameBestStreak(9);
		Assert.Equal("9", badge.gameStreakDigit.text);
		badge.TriggerButtonAnimation();
		// The scale is set by hand after the trigger; one second later it is expected replaced by
		// (0.8, 1, 1), matched exactly through Equals.
		badge.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
		// Animation.isPlaying holds for its 0.5 s length, and AudioSource.isPlaying stays true
		// once Play has been called.
		Assert.True(badge.GetComponent<Animation>().isPlaying && Find("BestLevel").GetComponent<AudioSource>().isPlaying);
		Engine.Run(1f);
		Assert.Equal(new Vector3(0.8f, 1f, 1f), badge.transform.localScale);
	}

	[Fact]
	public void TutorialLineShowsForTwoSecondsThenHandRestarts()
	{
		C_HUDTutorial tutorial = C_HUDTutorial.I;
		tutorial.OnLineDisplay();
		// Run(2f) is 64 frames: the line is expected still on after them and off one frame later,
		// with the hand tween restarted at its from position, (0, 50, 0).
		Engine.Run(2f);
		Assert.True(tutorial.lineSprite.activeSelf);
		Engine.Frame();
		Assert.False(tutorial.lineSprite.activeSelf);
		Assert.True(tutorial.handTween.enabled);
		Assert.Equal(tutorial.handTween.from, tutorial.handTween.transform.localPosition);
	}

	[Fact]
	public void VolumeButtonMutesThenUnmutes()
	{
		AudioSource click = Find("ButtonClick").GetComponent<AudioSource>();
		C_HUDVolumeOnOff.I.ToggleAudioVolume();
		Engine.Frame();
		// One frame is 1/32 s, 0.3125 of VolumeTween's default 0.1 s fade, so a fading click sits
		// strictly between 0 and 1, still playing while muted.
		Assert.True(click.isPlaying && click.volume > 0f && click.volume < 1f);
		Assert.All(Object.FindObjectsOfType(typeof(AudioSource)), sound => Assert.True(((AudioSource)sound).mute));
		Assert.True(C_HUDVolumeOnOff.I.offSprite.activeSelf);
		C_HUDVolumeOnOff.I.ToggleAudioVolume();
		Engine.Run(0.5f);
		// Half a second outlasts the 0.1 s fade, so the volume is back at exactly 1.
		Assert.Equal(1f, click.volume);
		Assert.All(Object.FindObjectsOfType(typeof(AudioSource)), sound => Assert.False(((AudioSource)sound).mute));
		Assert.False(C_HUDVolumeOnOff.I.offSprite.activeSelf);
	}

	[Fact]
	public void ForcedScaleIsPutBackEveryFrame()
	{
		Transform logo = Find("TitleLogo").transform;
		logo.localScale = new Vector3(2f, 2f, 2f);
		Engine.Frame();
		// One frame is enough for ForceLocalScale to put back (1, 1, 1), the value Build gave it.
		Assert.Equal(new Vector3(1f, 1f, 1f), logo.localScale);
	}

	[Fact]
	public void ButtonsSortByNumberNotName()
	{
		Engine.Reset();
		MenuScene.Build();
		MenuScene.LevelButton(Find("Tab-1"), 10);
		Engine.Run(1f);
		// Button 10 is expected last: sorting by name would place "Button-10" before "Button-2".
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 10 }, C_HUDLevels.I.levelButtons.Select(b => b.GetComponent<LevelButton>().GetButtonLevel()));
	}

	[Fact]
	public void DefaultsAreSeededOnlyOnce()
	{
		C_HUDLevels.I.SetGameLevelUnLocked(1);
		C_HUDLevels.I.SetGameLevelRating(0, 1);
		Start();
		// The rows keep the changes made before Start, so the scene's defaults are not written
		// over saved values.
		Assert.Equal(new[] { false, true, false, false }, Sprites(0));
		Assert.Equal(new[] { false, true, true, true }, Sprites(1));
	}

	[Fact]
	public void TabsWaitForEveryButtonToReadItsState()
	{
		Engine.Reset();
		MenuScene.Build();
		LevelButton late = Find("Button-5").GetComponent<LevelButton>();
		// A disabled LevelButton is left out of Engine's live list, so its Start does not run and
		// the tabs are expected to hold back until it is enabled.
		late.enabled = false;
		Engine.Run(1f);
		Assert.NotNull(Find("Tab-2"));
		Assert.False(Find("Toggle-1").GetComponent<UIToggle>().enabled);
		late.enabled = true;
		Engine.Run(0.5f);
		Assert.Null(Find("Tab-2"));
		Assert.True(Find("Toggle-1").GetComponent<UIToggle>().enabled && late.lockSprite.activeSelf);
	}
}
