/*
 * Switches the menu scene's panels by child index. Child 1 shows first. After five seconds it is
 * hidden, an ad is requested and child 0 appears. Child 2 holds the level buttons, and child 3 is
 * the exit prompt opened by Escape. Each level button stores its number in the static levelNo
 * before loading scene 1, where TimerTest and GUIController read it.
 */
using System.Collections;
using UnityEngine;

public class Main_menu : MonoBehaviour
{
	private void Start()
	{
		StartCoroutine(LoadingPanel());
	}

	private void Update()
	{
		// GetKey is true on every frame the key is held, so the prompt is activated again each
		// frame. Activating an already active object changes nothing.
		if (Input.GetKey(KeyCode.Escape))
		{
			transform.GetChild(3).gameObject.SetActive(true);
		}
	}

	public void LevelsPanel()
	{
		transform.GetChild(0).gameObject.SetActive(false);
		transform.GetChild(2).gameObject.SetActive(true);
	}

	private IEnumerator LoadingPanel()
	{
		// WaitForSeconds uses scaled time, so this five-second splash depends on timeScale being
		// 1.
		yield return new WaitForSeconds(5f);
		transform.GetChild(1).gameObject.SetActive(false);
        Admanager.showUnityAds();
        transform.GetChild(0).gameObject.SetActive(true);
		yield break;
	}

	public void More()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
	}

	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.safari.hunting");
	}

	public void SoundOn()
	{
		// SoundOn sets volume to 0 and SoundOff sets it to 1. Children 3 and 4 of child 0 swap, so
		// only one of the two toggle buttons shows at a time.
		AudioListener.volume = 0f;
		transform.GetChild(0).GetChild(4).gameObject.SetActive(true);
		transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
	}

	public void SoundOff()
	{
		AudioListener.volume = 1f;
		transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
		transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
	}

	public void ExitYes()
	{
		Application.Quit();
	}

	public void BackFromLevels()
	{
		transform.GetChild(2).gameObject.SetActive(false);
		transform.GetChild(0).gameObject.SetActive(true);
	}

	public void ExitNo()
	{
		transform.GetChild(3).gameObject.SetActive(false);
	}

	public void Level1()
	{
		Main_menu.levelNo = 1;
		Application.LoadLevel(1);
	}

	public void Level2()
	{
		Main_menu.levelNo = 2;
		Application.LoadLevel(1);
	}

	public void Level3()
	{
		Main_menu.levelNo = 3;
		Application.LoadLevel(1);
	}

	public void Level4()
	{
		Main_menu.levelNo = 4;
		Application.LoadLevel(1);
	}

	public void Level5()
	{
		Main_menu.levelNo = 5;
		Application.LoadLevel(1);
	}

	public void Level6()
	{
		Main_menu.levelNo = 6;
		Application.LoadLevel(1);
	}

	public void Level7()
	{
		Main_menu.levelNo = 7;
		Application.LoadLevel(1);
	}

	public void Level8()
	{
		Main_menu.levelNo = 8;
		Application.LoadLevel(1);
	}

	public void Level9()
	{
		Main_menu.levelNo = 9;
		Application.LoadLevel(1);
	}

	public void Level10()
	{
		Main_menu.levelNo = 10;
		Application.LoadLevel(1);
	}

	/// <summary>
	/// Static, so it survives LoadLevel. UnlockLevelComplete saves levelNo + 1 from it.
	/// </summary>
	public static int levelNo;
}
