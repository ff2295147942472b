/*
 * Closes the yes/no prompt and brings back the HUD and exit button, undoing YesNoMenu.
 */
using UnityEngine;

public class NoMenu : MonoBehaviour {

	public GameObject hudCanvas;
	public GameObject yesnoMenu;
	public GameObject exitButton;

	public void OnTouchDown () {
		hudCanvas.SetActive (true);
		yesnoMenu.SetActive (false);
		exitButton.SetActive (true);
	}
}
