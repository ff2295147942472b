using UnityEngine;

// Destroys the game object if it hits any particle  
public class DestroyOnContact : MonoBehaviour {

    // Destroys the object the particle enters and the trigger is true 
	void OnTriggerEnter(Collider other) {
		// Destroy takes effect at frame end, so the tag checks below still see the object.
		Destroy(other.gameObject); 

		// Missed chickens never end a round.
		if(StartChallengeGameController.ChallengeMode) {
			Debug.Log("Checking tags");
			if(other.gameObject.tag == "Rooster") {
				Debug.Log("You didn't pop the rooster");
				StartChallengeGameController.gameOver = true;
			}
			if (other.gameObject.tag == "Egg") {
				Debug.Log("You didn't pop the egg");
				StartChallengeGameController.gameOver = true;
			}
		}

	}

} 
