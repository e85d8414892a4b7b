/*
 * Holds the static flag attack2, which the hit command sets.
 */
using UnityEngine;

public class MarineTroopHitDownToRun : MonoBehaviour
{
	public static bool attack2;
}
