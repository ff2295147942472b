/*
 * Ends the challenge game when this object is tagged Rooster or Egg, without checking the mode; a
 * Chicken tag only logs.
 */
using UnityEngine;

public class CheckTags : MonoBehaviour {
	
	public void CheckTag() {
		if(this.tag.Equals("Rooster")) {
			print ("You lost a rooster");
			StartChallengeGameController.gameOver = true;
		} 
		
		if (this.tag.Equals("Egg")) {
			print("You lost an egg");
			StartChallengeGameController.gameOver = true;
		}
		if(this.tag.Equals("Chicken")) {
			print("You lost a chicken");
		}
		
	}
	
}
