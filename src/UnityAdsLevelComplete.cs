/*
 * Calls Admanager.showUnityAds and logs it each time this object is enabled, including its first
 * activation.
 */
using UnityEngine;

public class UnityAdsLevelComplete : MonoBehaviour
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
        Admanager.showUnityAds();
        Debug.Log("Showing LevelComplete ads");
    }
}
