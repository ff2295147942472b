using UnityEngine;

//Used to restart the game
public class NavigationManager : MonoBehaviour {

	//initializes the pause manager to be used
	public PauseManager pauseManager;
	
	//loads the given level
	public void SwitchLevel (string level)
	{
		Application.LoadLevel (level);
	}
	
	//Quits the app
	public void QuitApp()
	{
		Application.Quit ();
	}
	
	//Sends player to the stated scene
	public void Home(string level)
	{
		Application.LoadLevel (level);
		// Clears the pause on leaving; pauseManager must be assigned in the inspector.
		pauseManager.UnPause();
	}
	
}
