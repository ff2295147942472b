using UnityEngine;
using UnityEngine.UI;

public class Credit : MonoBehaviour {

	public string level;
	
	//to load a level
	public void OnMouseDown ()
	{	
		//debug
		print ("You clicked me");
		// Loads whichever scene this object's inspector field names.
		Application.LoadLevel(level);
	}
}
