using UnityEngine;

// This destroys the current game object if the respective boolean value is not true
public class DestroyOnTouch : MonoBehaviour {

    public static bool pauseCheck = false;
	// Update is called once per frame
	void Update () {
		// Objects get deleted once the game of the current mode is over
		if (StartChallengeGameController.ChallengeMode && StartChallengeGameController.gameOver) {
			Destroy(gameObject);
		}
		if(StartClassicGameController.ClassicMode && StartClassicGameController.gameOver){
			Destroy(gameObject);
		}
		if(TimedModeGameController.TimedMode && TimedModeGameController.gameOver){
			Destroy(gameObject);
		}
	}

    // Upon the current game object being touched, it will be destroyed if the respective boolean value is false
    public void OnMouseDown()
    {
        // While the shared static pauseCheck is set, taps destroy nothing.
        if(!pauseCheck) {
            Destroy(gameObject);
        }
    }
}
