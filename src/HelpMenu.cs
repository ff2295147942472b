/*
 * Loads the scene at build index 3 when this object's collider is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpMenu : MonoBehaviour {
	
	void OnMouseDown ()
	{
		print ("You clicked Help");
		Application.LoadLevel(3);
	}
}
