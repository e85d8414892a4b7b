using UnityEngine;

public class UnlockLevelComplete : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnDisable()
	{
	}

	private void OnEnable()
	{
		// Only raises the saved count and never lowers it. Finishing level 3 saves 4 unless 4 or
		// more is stored already.
		if (PlayerPrefs.GetInt("levels") < Main_menu.levelNo + 1)
		{
			PlayerPrefs.SetInt("levels", Main_menu.levelNo + 1);
		}
	}
}
