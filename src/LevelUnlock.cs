using UnityEngine;

public class LevelUnlock : MonoBehaviour
{
	private void Start()
	{
		// A missing key reads as 0, which leaves every lock in place.
		int unlockedLevels = PlayerPrefs.GetInt("levels");
		Debug.Log("PP  "+ unlockedLevels);
		this.levelsUnlock(unlockedLevels);
	}

	private void Update()
	{
	}

	private void levelsUnlock(int lvlno)
	{
		// Child i+8 is the lock for level i, so level 2 maps to child 10. Level 1 has no lock, and
		// a count above 10 (saved after the last level) stops at level 10's lock.
		for (int i = 2; i <= lvlno && i <= 10; i++)
		{
            Levels.transform.GetChild(i+8).gameObject.SetActive(false);
        }
	}

	public GameObject Levels;
}
