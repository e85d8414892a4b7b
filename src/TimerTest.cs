/*
 * Counts down the level's time limit and shows the fail panel when it runs out. Start must first
 * write the limit for Main_menu.levelNo into the label, then parse it back as the starting timer.
 * A levelNo outside 1 to 10 leaves the label's existing text, and int.Parse throws if that text is
 * not an integer.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerTest : MonoBehaviour
{
	private void Start()
	{
		this.LevelsTimer();
		this.timer = int.Parse(this.levelTime.text);
	}

	private void Update()
	{
		this.timer -= Time.deltaTime;
		// Whole seconds rounded up, so the label reads 00 only once the time has run out. It keeps
		// counting below zero.
		this.levelTime.text = Mathf.CeilToInt(this.timer).ToString("00");
		Debug.Log(this.levelTime.text);
		// The label reads 00 only while the timer lies between -1 and 0, so the panel is activated
		// during that one second. Below -1 the text becomes -01 and this check no longer matches.
		if (this.levelTime.text == "00")
		{
			LevelFailPanel.SetActive(true);
		}
	}

	public void LevelsTimer()
	{
		if (Main_menu.levelNo == 1)
		{
			this.levelTime.text = "60";
		}
		if (Main_menu.levelNo == 2)
		{
			this.levelTime.text = "60";
		}
		if (Main_menu.levelNo == 3)
		{
			this.levelTime.text = "120";
		}
		if (Main_menu.levelNo == 4)
		{
			this.levelTime.text = "120";
		}
		if (Main_menu.levelNo == 5)
		{
			this.levelTime.text = "120";
		}
		if (Main_menu.levelNo == 6)
		{
			this.levelTime.text = "160";
		}
		if (Main_menu.levelNo == 7)
		{
			this.levelTime.text = "150";
		}
		if (Main_menu.levelNo == 8)
		{
			this.levelTime.text = "140";
		}
		if (Main_menu.levelNo == 9)
		{
			this.levelTime.text = "135";
		}
		if (Main_menu.levelNo == 10)
		{
			this.levelTime.text = "190";
		}
	}

	public Text levelTime;

	public GameObject LevelFailPanel; 

	private float timer;
}
