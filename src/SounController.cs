/*
 * Pauses all audio while this object is enabled and resumes it when the object is disabled.
 */
using UnityEngine;

public class SounController : MonoBehaviour
{
	private void OnDisable()
	{
		AudioListener.pause = false;
	}

	private void OnEnable()
	{
		AudioListener.pause = true;
	}
}
