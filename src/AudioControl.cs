/*
 * Swaps two GameObjects so that only one of the on and off indicators is active.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour {
	public GameObject audioOn;
	public GameObject audioOff;

	public void turnOn (){
		audioOn.SetActive (true);
		audioOff.SetActive (false);
	}
	
	public void turnOff (){
		audioOn.SetActive (false);
		audioOff.SetActive (true);

	}
}
