using UnityEngine;
using UnityEngine.EventSystems;

//Used after the help in-game section to adjust the positions of the buttons to return to 
//the correct menu
public class HelpSetup : MonoBehaviour
{
	
	//Initializes needed canvases
	public GameObject mainCanvas;
	/// <summary>
	/// All four canvases must be assigned in the inspector, or Start throws.
	/// </summary>
	public GameObject classicCanvas;
	public GameObject challengeCanvas;
	public GameObject timedCanvas;
	
	void Start() {
		// Opens on the main help page, whatever the canvases' saved states.
		mainCanvas.SetActive(true);
		classicCanvas.SetActive(false);
		challengeCanvas.SetActive(false);
		timedCanvas.SetActive(false);
	}
	
	//Turns on canvas needed for main help
	public void mainMenu() {
		// Each method sets all four canvases, leaving exactly one active, so a new canvas must go
		// in every method.
		mainCanvas.SetActive (true);
		classicCanvas.SetActive(false);
		challengeCanvas.SetActive(false);
		timedCanvas.SetActive(false);
	}
	
	//Turns on canvas needed for classic help
	public void classicMenu() {
		mainCanvas.SetActive(false);
		classicCanvas.SetActive (true);
		challengeCanvas.SetActive(false);
		timedCanvas.SetActive(false);
	}
	
	//Turns on canvas needed for challenge help
	public void challengeMenu() {
		mainCanvas.SetActive(false);
		classicCanvas.SetActive (false);	
		challengeCanvas.SetActive(true);
		timedCanvas.SetActive(false);
	}
	
	//Turns on needed canvas for timed mode help
	public void timedMenu() {
		mainCanvas.SetActive(false);
		classicCanvas.SetActive (false);	
		challengeCanvas.SetActive(false);
		timedCanvas.SetActive(true);
	}
	
}
