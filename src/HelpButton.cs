using UnityEngine;
using UnityEngine.UI;

public class HelpButton : MonoBehaviour {
	
	public string level;
	
	//to load a level
	public void OnTouchDown ()
	{
		// Needs an outside caller, such as a UI event, to run.
		Application.LoadLevel(level);
	}
}
