using UnityEngine;
using UnityEngine.UI;

public class Restart : MonoBehaviour {

	//to start the game
	public GameController gc;

	public void OnTouchDown()
	{
		//starts level according to mode
		if (GameController.ClassicMode) {
			gc.StartClassicGame ();
		}

		if (GameController.ChallengeMode) {
			gc.StartChallenegeGame ();
		}
	}

}
