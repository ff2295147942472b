using UnityEngine;

//Restarts a level in the actual game
public class InGameRestart : MonoBehaviour {

	public void OnTouchDown ()
	{
		// Reloads the current scene; static fields keep their values across the reload.
		Application.LoadLevel(Application.loadedLevel);
	}
}
