/*
 * Hides the HUD and exit button and shows the yes/no prompt; NoMenu reverses this.
 */
using UnityEngine;

public class YesNoMenu : MonoBehaviour {

	public GameObject hudCanvas;
	public GameObject yesnoMenu;
	public GameObject exitButton;

	public void OnTouchDown () {
		hudCanvas.SetActive (false);
		yesnoMenu.SetActive (true);
		exitButton.SetActive (false);
	}
}
