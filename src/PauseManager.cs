using UnityEngine;

public class PauseManager : MonoBehaviour {
	public Canvas canvas;
	public GameObject playButton;
	public GameObject pauseButton;

	/// <summary>
	/// Every value is flipped, not set, so Pause and UnPause must alternate; they differ only in
	/// which button they show.
	/// </summary>
	public void Pause(){
		canvas.enabled = !canvas.enabled;
		// A timeScale of 0 also halts the FixedUpdate timers and WaitForSeconds delays.
		Time.timeScale = (Time.timeScale == 0) ? 1 : 0;
		playButton.SetActive (true);
		pauseButton.SetActive (false);
		PlayerTouchController.pauseCheck = !PlayerTouchController.pauseCheck;
		Spawn.pauseCheck = !Spawn.pauseCheck;
		DestroyOnTouch.pauseCheck = !DestroyOnTouch.pauseCheck;
	}
	public void UnPause(){
		canvas.enabled = !canvas.enabled;
		Time.timeScale = (Time.timeScale == 0) ? 1 : 0;
		playButton.SetActive (false);
		pauseButton.SetActive (true);
		PlayerTouchController.pauseCheck = !PlayerTouchController.pauseCheck;
		Spawn.pauseCheck = !Spawn.pauseCheck;
		DestroyOnTouch.pauseCheck = !DestroyOnTouch.pauseCheck;
	}
	
	public void Quit(){
		Application.Quit ();
	}	
}
