using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingScene : MonoBehaviour {

	void Start() {
		// Holds the splash for 1.5 seconds, then loads build index 1.
		StartCoroutine (Loading ());
	}

	//loading scene for splash screen
	public IEnumerator Loading()
	{
		yield return new WaitForSeconds( 1.5f );
		//waits for 1.5 seconds to run this code below
		Application.LoadLevel(1);
	}
}
