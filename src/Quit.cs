/*
 * Quits the application on touch; Application.Quit is ignored in the editor.
 */
using UnityEngine;

public class Quit : MonoBehaviour {

	public void OnTouchDown(){
		Application.Quit ();
	}
	
}
