using UnityEngine;

public class PauseManager : MonoBehaviour {
	public Canvas canvas;
	public GameObject playButton;
	public GameObject pauseButton;

	/// <summary>
	/// Each sets every value outright, so UnPause also leaves a game that was never paused running.
	/// </summary>
	public void Pause(){
		canvas.enabled = true;
		// A timeScale of 0 also halts the FixedUpdate timers and WaitForSeconds delays.
		Time.timeScale = 0;
		playButton.SetActive (true);
		pauseButton.SetActive (false);
		PlayerTouchController.pauseCheck = true;
		Spawn.pauseCheck = true;
		DestroyOnTouch.pauseCheck = true;
	}
	public void UnPause(){
		canvas.enabled = false;
		Time.timeScale = 1;
		playButton.SetActive (false);
		pauseButton.SetActive (true);
		PlayerTouchController.pauseCheck = false;
		Spawn.pauseCheck = false;
		DestroyOnTouch.pauseCheck = false;
	}
	
	public void Quit(){
		Application.Quit ();
	}	
}
