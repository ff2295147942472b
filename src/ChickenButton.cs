/*
 * Draws the chicken info labels on every GUI pass, scaled from a 1920 by 1080 layout to the
 * current screen.
 */
using UnityEngine;

//Class used to display information for the chickens
public class ChickenButton : MonoBehaviour {

	public GUISkin guiSkin;

	private float native_width = 1920;
	private float native_height = 1080;

	void OnGUI ()
	{
		GUI.skin = guiSkin;
		
		
		// Each axis is scaled separately; a 960 by 540 screen gives 0.5 for both, so a label at x
		// 850 draws at 425.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1)); 
		
		GUI.Label(new Rect (755,0,750,100), "Don't Destroy", "Text");
		GUI.Label(new Rect (850,550,900,100), "Chicken", "Text");
		GUI.Label(new Rect (755,600,900,100), "Worth -10 pts", "Text");
		GUI.Label(new Rect (725,650,900,100), "When destroyed", "Text");
		GUI.Label(new Rect (625,700,900,100), "chickens will attack you!", "Text");
		
		
	}
	
}
