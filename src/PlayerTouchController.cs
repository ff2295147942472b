/*
 * Two static flags, shared by every instance and kept across scenes.
 */
using UnityEngine;

public class PlayerTouchController : MonoBehaviour {
	public static bool sfx;
	public static bool pauseCheck;
}
