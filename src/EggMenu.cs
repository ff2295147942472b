using UnityEngine;

public class EggMenu : MonoBehaviour {
	
	public string level;
	//for selecting an individual egg to be previewed
	
	//to load a level
	public void OnMouseDown ()
	{
		
		
		//debug
		print ("You clicked on the Egg");
		// Loads whichever scene this object's inspector field names.
		Application.LoadLevel(level);
	}
}
