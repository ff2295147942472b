using UnityEngine;

public class StartButton : MonoBehaviour {

	//after assign the start button in the game controller, we need to call the method from it
    public GameController gameController;
	
	/// <summary>
	/// Forwards to gameController, which must be assigned in the inspector.
	/// </summary>
	public void OnTouchDown () {
		gameController.StartClassicGame();
	}
}
