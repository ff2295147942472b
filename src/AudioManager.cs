/*
 * Saves and loads the sound on/off choice in PlayerPrefs under "audio" (1 on, 0 off), shows the
 * matching on or off object, and shares the state through static soundOn. Start restores the saved
 * choice, and TurnOn and TurnOff write it and save it at once.
 */
using UnityEngine;

// Used to Load and Save Audio/Sound State.
// Can be easily replicated to each scene if you want it that way.

public class AudioManager : MonoBehaviour 
{
	public static AudioManager audioManager;
    public GameObject audioOn, audioOff;
	public static bool soundOn;
	public int audio;
    void Start()
    {
		// A missing key reads as 0, so the first run starts with sound off.
		audio = PlayerPrefs.GetInt ("audio");
		print (PlayerPrefs.GetInt ("audio"));
		
		// SOUND OPTIONS
		if (audio == 1) 
		{
            soundOn = true;
            audioOn.SetActive(true);
            audioOff.SetActive(false);
		}
		
		// Any stored value other than 0 or 1 matches neither branch, so soundOn and both objects
		// keep their current state.
		if (audio == 0)
		{
            soundOn = false;
            audioOn.SetActive(false);
            audioOff.SetActive(true); 
		}
    }
    public void TurnOn()
    {
        audioOn.SetActive(true);
        audioOff.SetActive (false);
        // sfx is always set to the opposite of soundOn.
        PlayerTouchController.sfx = false;
        soundOn = true;
        audio = 1;
        PlayerPrefs.SetInt ("audio", audio);
        print (PlayerPrefs.GetInt ("audio"));
        PlayerPrefs.Save ();
    }
    public void TurnOff()
    {
        audioOn.SetActive(false);
        audioOff.SetActive(true);
        PlayerTouchController.sfx = true;
        soundOn = false;
        audio = 0;
        PlayerPrefs.SetInt ("audio", audio);
        print (PlayerPrefs.GetInt ("audio"));
        PlayerPrefs.Save ();
    }
}
