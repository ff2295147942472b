/*
 * One static pause flag, shared by every instance, kept across scenes.
 */
using UnityEngine;

public class Spawn : MonoBehaviour {
	public static bool pauseCheck;
}
