/*
 * Loads the scene named in level whenever OnTouchDown is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackButton : MonoBehaviour {

	public string level;

	public void OnTouchDown ()
	{
		Debug.Log ("You touched the button");
		Application.LoadLevel(level);
	}
}
