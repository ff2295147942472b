using UnityEngine;
using UnityEngine.SceneManagement;

// Change Music Based on Audio
// Used on every scene where there is music

public class AudioSetting : MonoBehaviour {

    public void Start()
    {
        // This reads the static soundOn. Until an AudioManager has loaded it, soundOn is false and
        // the music stays paused.
        if (AudioManager.soundOn == true)
        {
            GetComponent<AudioSource>().Play();
        }

        if (AudioManager.soundOn == false)
        {
            GetComponent<AudioSource>().Pause();
        }
    }
	// For challenge mode bgm to momentarily pause when the game is out of time.
    public void PauseMusic()
    {
        GetComponent<AudioSource>().Pause();
    }
}
