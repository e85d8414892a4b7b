using UnityEngine;

/// <summary>
/// Sits on the parent of the ten level objects and activates the one that Main_menu.levelNo names.
/// </summary>
public class LevelManager : MonoBehaviour
{
	private void Start()
	{
		transform.GetChild(Main_menu.levelNo - 1).gameObject.SetActive(true);
	}
}
