/*
 * Requests an interstitial through Admanager and logs it each time this object is enabled.
 */
using UnityEngine;


public class HyzAdsLevelFail : MonoBehaviour
{
	private void OnDisable()
	{
	}

	private void OnEnable()
	{
        Admanager.showHZpInterstitial();
        Debug.Log("Showing LevelFais ads");
    }
}
