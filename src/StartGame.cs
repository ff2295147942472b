/*
 * Passes the classic and challenge menu choices to the GameController start methods.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {

	public GameController gameController;

	public void ClassicMode (){
		gameController.StartClassicGame();
	}
	
	public void ChallenegeMode (){
		gameController.StartChallenegeGame();
	}		
}
