 using UnityEngine;
 using System.Collections;
 using System.Collections.Generic;
 
 public class LoadingCredit : MonoBehaviour {
 
 	public string level;//to load a level
 	public GameObject myCamera; //camera that scrolls over the credits
 	public int speed = 1;
 	
 	//moves the camera down every frame
 	void Update() 
 	{
 		// Multiplying by deltaTime makes the scroll speed units per second at any frame rate.
 		myCamera.transform.Translate(Vector3.down * Time.deltaTime * speed);
 	}
 	
 	//waits 1 second then loads the level
 	public IEnumerator waitFor()
 	{
    yield return new WaitForSeconds( 1 );
    //waits for 1 second to run this code below
    Application.LoadLevel(level);
 	}
 
 }
