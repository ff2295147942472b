/*
 * Loads the scene at build index 6 when this object's collider is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChickenMenu : MonoBehaviour {
	
	void OnMouseDown ()
	{
		print ("You clicked chicken menu");
		Application.LoadLevel(6);
	}
}
