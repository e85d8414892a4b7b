/*
 * Plays the game through Program.Run as a player would and checks the scene tree, the drawn GUI
 * lines, the saved ints and the log. The constructor reloads the menu scene and resets the static
 * flags and saved ints that the scripts share, so each test starts as a fresh game. Do sends
 * commands in order, and Find, Shows and Logged read the results. Taps use the 1280 by 720 screen
 * that Setup sets.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep their flags in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, through the scenes as the example builds them, then the rules they rest on.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Takes standard error once the constructor redirects it after Setup, so it collects the
	/// Debug.Log lines of this test's commands.
	/// </summary>
	private readonly StringWriter log = new StringWriter();

	public JobTests()
	{
		// Setup asks for the menu scene, which loads at the end of its frame. The new scene's
		// Start calls therefore come on the first command's frame, after the resets below.
		Program.Setup();
		// What a fresh start of the game has.
		Host.quit = false;
		Time.timeScale = 1f;
		AudioListener.pause = false;
		AudioListener.volume = 1f;
		Main_menu.levelNo = 0;
		GamePlay.score = 0;
		GamePlay.gamefals = false;
		MarineTroopHitDownToRun.attack2 = false;
		GUIController.LevelComplete = false;
		// PlayerPrefs is a file beside the program that lasts between runs, so saved progress is
		// zeroed here.
		PlayerPrefs.SetInt("levels", 0);
		PlayerPrefs.SetInt("bestScore", 0);
		Console.SetError(log);
	}

	/// <summary>
	/// Fails the test on any command that Run does not know, naming that command.
	/// </summary>
	private static void Do(params string[] commands)
	{
		foreach (var command in commands)
		{
			Assert.True(Program.Run(command), command);
		}
	}

	/// <summary>
	/// Single throws unless exactly one object in the loaded scene has the name.
	/// </summary>
	private static GameObject Find(string name) => Host.scene.Single(o => o.name == name);

	/// <summary>
	/// An object counts as hidden when it or any ancestor is inactive, as with a button inside a
	/// closed panel.
	/// </summary>
	private static bool Shows(string name) => Find(name).activeInHierarchy;

	/// <summary>
	/// Splitting gives one more piece than there are matches: a log holding the text twice splits
	/// into three.
	/// </summary>
	private int Logged(string text) => log.ToString().Split(text).Length - 1;

	/// <summary>
	/// Twenty is the highest kill target in EachLevelHasItsKillTarget, so this completes any level
	/// within two 0.1 s frames.
	/// </summary>
	private static void Finish()
	{
		GamePlay.score = 20;
		Do("wait 0.2");
	}

	[Fact]
	public void LoadingScreenGivesWayToMainMenuAfterFiveSeconds()
	{
		Do("wait 4.9");
		Assert.True(Shows("LoadingPanel"));
		Assert.False(Shows("MainMenuPanel"));
		Do("wait 0.3");
		Assert.False(Shows("LoadingPanel"));
		Assert.True(Shows("MainMenuPanel"));
		Assert.Equal(1, Logged("Unity Ads"));
	}

	[Fact]
	public void EscapeAsksBeforeExit()
	{
		Do("key Escape");
		Assert.True(Shows("ExitPanel"));
		Do("click ExitNo");
		Assert.False(Shows("ExitPanel"));
		Assert.False(Host.quit);
		Do("click ExitYes");
		Assert.True(Host.quit);
	}

	[Fact]
	public void LevelSelectSwapsWithMainMenu()
	{
		// Each click calls the named public method on the first active object that has a script
		// with it.
		Do("wait 5.5", "click LevelsPanel");
		Assert.True(Shows("LevelsPanel"));
		Assert.False(Shows("MainMenuPanel"));
		Do("click BackFromLevels");
		Assert.False(Shows("LevelsPanel"));
		Assert.True(Shows("MainMenuPanel"));
	}

	[Fact]
	public void SavedLevelsHideTheirLocks()
	{
		PlayerPrefs.SetInt("levels", 3);
		// Reloads the menu with the new count: with three, Lock2 and Lock3 hide and Lock4 to
		// Lock10 show.
		Program.Setup();
		Do("click LevelsPanel");
		Assert.Equal(Enumerable.Range(2, 9).Select(i => i > 3), Enumerable.Range(2, 9).Select(i => Shows("Lock" + i)));
		PlayerPrefs.SetInt("levels", 11);
		Program.Setup();
		Do("click LevelsPanel");
		Assert.All(Enumerable.Range(2, 9), i => Assert.False(Shows("Lock" + i)));
		Assert.Equal(0, Logged("Exception"));
	}

	[Fact]
	public void SoundToggleMutesAndSwapsIcons()
	{
		Do("wait 5.5", "click SoundOn");
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Shows("SoundOffIcon"));
		Assert.False(Shows("SoundOnIcon"));
		Do("click SoundOff");
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(Shows("SoundOffIcon"));
		Assert.True(Shows("SoundOnIcon"));
	}

	[Fact]
	public void StoreLinksOpenTheirAddresses()
	{
		Do("click More", "click RateUs");
		Assert.Equal(1, Logged("OpenURL https://play.google.com/store/apps/dev?id="));
		Assert.Equal(1, Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.safari.hunting"));
	}

	[Fact]
	public void LevelButtonLoadsThatLevel()
	{
		// Run gives a just-loaded scene one extra frame, so LevelManager has already activated
		// level7 and the timer shows its time.
		Do("click Level7");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new[] { "level7" }, Host.scene.Where(o => o.name.StartsWith("level") && o.activeSelf).Select(o => o.name));
		Assert.Equal("150", Find("Timer").GetComponents<Text>()[0].text);
	}

	[Fact]
	public void TimeRunningOutShowsFailPanel()
	{
		Do("click Level1", "wait 59.5");
		Assert.False(Shows("LevelFailPanel"));
		Do("wait 0.5");
		Assert.True(Shows("LevelFailPanel"));
		Assert.Equal(1, Logged("Heyzap"));
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void ReachingKillTargetCompletesLevel()
	{
		Do("click Level3");
		// Level 3 needs ten kills, and each shoot runs one frame, so nine kills leave the panel
		// closed.
		Do(Enumerable.Repeat("shoot", 9).Append("wait 0.2").ToArray());
		Assert.False(Shows("LevelCompletePanel"));
		Do("shoot", "wait 0.1");
		Assert.True(Shows("LevelCompletePanel"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Equal(1, Logged("Unity Ads"));
		// Clearing level 3 saves 4, and clearing level 1 later leaves it at 4.
		Assert.Equal(4, PlayerPrefs.GetInt("levels"));
		Do("click Menu", "wait 5.5", "click Level1");
		Finish();
		Assert.True(Shows("LevelCompletePanel"));
		Assert.Equal(4, PlayerPrefs.GetInt("levels"));
	}

	[Fact]
	public void PanelButtonsLoadTheirLevel()
	{
		Do("click Level3");
		Finish();
		Do("click NextLevel");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Find("level4").activeSelf);
		Assert.False(Shows("LevelCompletePanel"));
		Finish();
		Do("click Restart");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Find("level4").activeSelf);
		Assert.False(Shows("LevelCompletePanel"));
		Finish();
		Do("click Menu");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void PauseDialogStopsTheGame()
	{
		// On the 1280 by 720 screen, the tap at 1180 70 falls in a button that opens the pause
		// dialog. A tap lasts one frame.
		Do("click Level2", "tap 1180 70", "wait 0.3");
		Assert.Contains("texture gamePause", GUI.drawn);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Equal(1, Logged("AdMob"));
		Do("tap 340 480", "wait 0.1");
		Assert.DoesNotContain("texture gamePause", GUI.drawn);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		// Escape gets its own frame, then the tap at 620 480 restarts level 2 with the activity
		// indicator.
		Do("key Escape", "tap 620 480");
		Assert.Equal(1, Logged("activity indicator started"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Find("level2").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Do("key Escape", "tap 900 480");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void GameOverKeepsBestScore()
	{
		PlayerPrefs.SetInt("bestScore", 3);
		// Two kills stay under the saved best of 3, so it holds. Two more make 4 and replace it.
		Do("click Level3", "shoot", "shoot", "die");
		Assert.Contains("texture texBG", GUI.drawn);
		Assert.Equal(3, PlayerPrefs.GetInt("bestScore"));
		Do("shoot", "shoot");
		Assert.Equal(4, PlayerPrefs.GetInt("bestScore"));
		// On the game-over screen, the tap at 500 400 restarts level 3 and the one at 740 400
		// returns to the menu.
		Do("tap 500 400");
		Assert.False(GamePlay.gamefals);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Find("level3").activeSelf);
		Do("die", "tap 740 400");
		Assert.False(GamePlay.gamefals);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void DamageOverlayFadesAfterAMoment()
	{
		Do("click Level1", "hit");
		Assert.Contains("texture damage", GUI.drawn);
		Do("wait 0.6");
		Assert.Contains("texture damage", GUI.drawn);
		Do("wait 0.2");
		Assert.DoesNotContain("texture damage", GUI.drawn);
	}

	[Fact]
	public void EachLevelHasItsTime()
	{
		int[] times = { 60, 60, 120, 120, 120, 160, 150, 140, 135, 190 };
		for (int level = 1; level <= 10; level++)
		{
			Program.Setup();
			Do("click Level" + level);
			Assert.Equal(times[level - 1].ToString(), Find("Timer").GetComponents<Text>()[0].text);
		}
	}

	[Fact]
	public void EachLevelHasItsKillTarget()
	{
		int[] targets = { 5, 5, 10, 10, 10, 10, 15, 15, 15, 20 };
		for (int level = 1; level <= 10; level++)
		{
			int target = targets[level - 1];
			Program.Setup();
			Do("click Level" + level);
			// One short of the target, the HUD shows, for level 10, Animals:19/20, and the panel
			// stays closed.
			GamePlay.score = target - 1;
			Do("wait 0.2");
			Assert.Contains("label Animals:" + (target - 1) + "/" + target, GUI.drawn);
			Assert.False(Shows("LevelCompletePanel"));
			Do("shoot", "wait 0.1");
			Assert.True(Shows("LevelCompletePanel"));
		}
	}
}
