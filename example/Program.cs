// The start: plays the engine's part. It builds the two scenes the scripts expect, as the
// inspector would, then reads commands from standard input, one a line. The log goes to standard
// error, the screen to standard output.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Setup();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			if (!Run(line))
			{
				Console.WriteLine("commands: wait S, click NAME, tap X Y, key Escape, shoot, hit, die, show");
			}
		}
	}

	/// <summary>
	/// Registers the two scenes and loads scene 0, as the game starts.
	/// </summary>
	public static void Setup()
	{
		Screen.width = 1280;
		Screen.height = 720;
		Host.scenes[0] = MenuScene;
		Host.scenes[1] = HuntScene;
		Application.LoadLevel(0);
		Host.Frame(0f);
	}

	private static void MenuScene()
	{
		var canvas = Make("Canvas", null, true);
		var menu = Make("MainMenuPanel", canvas, false);
		Make("PlayButton", menu, true);
		Make("MoreButton", menu, true);
		Make("RateUsButton", menu, true);
		Make("SoundOnIcon", menu, true);
		Make("SoundOffIcon", menu, false);
		Make("LoadingPanel", canvas, true);
		var levelsPanel = Make("LevelsPanel", canvas, false);
		var levels = Make("Levels", levelsPanel, true);
		for (int i = 1; i <= 10; i++)
		{
			Make("Level" + i, levels, true);
		}
		for (int i = 2; i <= 10; i++)
		{
			Make("Lock" + i, levels, true);
		}
		levelsPanel.AddComponent<LevelUnlock>().Levels = levels;
		Make("ExitPanel", canvas, false);
		canvas.AddComponent<Main_menu>();
	}

	private static void HuntScene()
	{
		var canvas = Make("Canvas", null, true);
		var timer = Make("Timer", canvas, true).AddComponent<Text>();
		for (int i = 1; i <= 4; i++)
		{
			Make("Hud" + i, canvas, true);
		}
		var complete = Make("LevelCompletePanel", canvas, false);
		complete.AddComponent<UnityAdsLevelComplete>();
		complete.AddComponent<UnlockLevelComplete>();
		complete.AddComponent<SounController>();
		var fail = Make("LevelFailPanel", canvas, false);
		fail.AddComponent<HyzAdsLevelFail>();
		fail.AddComponent<SounController>();
		var manager = Make("LevelManager", null, true);
		canvas.AddComponent<GUIController>().obj = manager.AddComponent<LevelManager>();
		var timerTest = canvas.AddComponent<TimerTest>();
		timerTest.levelTime = timer;
		timerTest.LevelFailPanel = fail;
		var gamePlay = Make("GamePlay", null, true).AddComponent<GamePlay>();
		for (int i = 1; i <= 10; i++)
		{
			typeof(GamePlay).GetField("level" + i).SetValue(gamePlay, Make("level" + i, manager, false));
		}
		foreach (var field in typeof(GamePlay).GetFields().Where(f => f.FieldType == typeof(Texture)))
		{
			field.SetValue(gamePlay, new Texture { name = field.Name });
		}
		gamePlay.guiSkin = new GUISkin { customStyles = Enumerable.Range(0, 7).Select(i => new GUIStyle()).ToArray() };
		gamePlay.marinetroop = Make("MarineTroop", null, true).AddComponent<MarineTroopHitDownToRun>();
	}

	private static GameObject Make(string name, GameObject parent, bool active)
	{
		var gameObject = new GameObject(name);
		if (parent != null)
		{
			gameObject.transform.SetParent(parent.transform);
		}
		gameObject.SetActive(active);
		return gameObject;
	}

	/// <summary>
	/// Runs one command; false when there is no such command.
	/// </summary>
	public static bool Run(string line)
	{
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Concat(new[] { "", "" }).ToArray();
		int frames = 1;
		switch (word[0])
		{
			case "wait" when float.TryParse(word[1], out float seconds):
				frames = (int)Math.Round(seconds * 10);
				break;
			case "click" when word[1] != "":
				// A UI button press: the public method of the active script that has it.
				var target = Host.scene.FirstOrDefault(o => o.activeInHierarchy && o.GetComponents<MonoBehaviour>().Any(s => s.GetType().GetMethod(word[1]) != null));
				if (target == null)
				{
					Console.WriteLine("no active script has " + word[1]);
				}
				target?.SendMessage(word[1]);
				break;
			case "tap" when float.TryParse(word[1], out float x) && float.TryParse(word[2], out float y):
				Host.Tap(x, y);
				break;
			case "key" when Enum.TryParse(word[1], out KeyCode key):
				Host.Press(key);
				break;
			// What the game's other scripts, not in this source, do.
			case "shoot":
				GamePlay.score++;
				break;
			case "hit":
				MarineTroopHitDownToRun.attack2 = true;
				break;
			case "die":
				GamePlay.gamefals = true;
				break;
			case "show":
				frames = 0;
				foreach (var root in Host.scene.Where(o => o.transform.parent == null))
				{
					Show(root.transform, "");
				}
				foreach (var drawn in GUI.drawn)
				{
					Console.WriteLine("GUI " + drawn);
				}
				break;
			default:
				return false;
		}
		bool loaded = false;
		for (int i = 0; i < frames; i++)
		{
			loaded = Host.Frame(0.1f);
		}
		// A scene that was just loaded starts before the next command, as its first frame shows.
		if (loaded)
		{
			Host.Frame(0.1f);
		}
		return true;
	}

	private static void Show(Transform transform, string indent)
	{
		if (!transform.gameObject.activeSelf)
		{
			return;
		}
		var text = transform.gameObject.GetComponents<Text>().FirstOrDefault();
		Console.WriteLine(indent + transform.gameObject.name + (text != null ? ": " + text.text : ""));
		for (int i = 0; i < transform.childCount; i++)
		{
			Show(transform.GetChild(i), indent + "  ");
		}
	}
}
