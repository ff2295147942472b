using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
/*
*	TimedModeGameController for Challenge Mode Scene
*	2017, 2018.
*	Used to track live game sessions for Challenge Mode and the in-game buttons
*/


////////// TIMED MODE GAME ////////////////////////////////
/// for spawning of killer loops in Challenge Mode
public class TimedModeGameController : MonoBehaviour
{
    // spawning
    [Header("SPAWNING")]
    public GameObject[] challengeMode;
    public Transform[] spawnPoints;
    public Camera cam;
    public float timeLeft;
    public static bool counting;

    // timedmode or gameover bools
    [Header("GAME OVER")]
    public static bool TimedMode, gameOver;

    // UI reference
    [Header("UI")]
    public Image egg;
    public Image rooster;
    public Text levelText, highestlevelText;
    public Text timerText, eggText, roosterText;
    public GameObject objectivePanel;
    public GameObject pauseButton, homeButton, restartButton, gameOverText;

    // refer to other scripts
    [Header("AUDIO and GOOGLE PLAY SERVICES")]
    public AudioSetting audioManager;
    public GooglePlayServices gps;

    void Start()
    {
        // StartCoroutine runs SpawnGame up to its first yield at once. So counting is true and one
        // target is spawned before TimedMode and gameOver are set.
        StartTimedGame();
        TimedMode = true;
        gameOver = false;
        gps.Achievements(); // Achievements in Google Play services
    }

    void FixedUpdate()
    {
        if (counting == true)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
            timeLeft -= Time.deltaTime;
            // This clamps the timer so the display never shows a negative value.
            if (timeLeft < 0)
                timeLeft = 0;
            timerText.text = "TIME LEFT:\n" + (Mathf.RoundToInt(timeLeft));
        }
    }

    // perform starting things at the beginning of the timed game scene 
    public void StartTimedGame()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);
        // UI initial states
        levelText.enabled = true;
        eggText.enabled = true;
        roosterText.enabled = true;
        timerText.enabled = true;
        egg.enabled = true;
        rooster.enabled = true;
        pauseButton.SetActive(true);
        objectivePanel.SetActive(true);

        StartCoroutine(SpawnGame()); // allows spawning of killer loops in Timed Mode
    }

    // spawn killer loops/games in the timedmode scene
    public IEnumerator SpawnGame()
    {
        counting = true;  // for timer
        // Time is checked only between spawns, so the round ends up to 0.8 seconds after the clock
        // reaches zero.
        while (timeLeft > 0)
        {
            // Both arrays must be non-empty. The int Random.Range excludes its upper bound.
            GameObject animal = challengeMode[Random.Range(0, challengeMode.Length)];
            Vector3 spawnPosition = spawnPoints[Random.Range(0, spawnPoints.Length)].position;
            Quaternion spawnRotation = Quaternion.identity;
            Instantiate(animal, spawnPosition, spawnRotation);
            yield return new WaitForSeconds(Random.Range(0.8f, 0.8f));
        }
        // When the timer is at zero...
        gameOver = true;
        yield return new WaitForSeconds(1);
        gameOverText.SetActive(true);
        timerText.enabled = false;
        pauseButton.SetActive(false);
        yield return new WaitForSeconds(1);
        // If no ad is ready, the round ends without one.
        if (Advertisement.isReady(null))
        {
            Advertisement.Show(null, null);
        }     
        audioManager.PauseMusic();       
        yield return new WaitForSeconds(0.5f);        
        highestlevelText.enabled = true;
        // UI when game over
        homeButton.SetActive(true);
        restartButton.SetActive(true);
        objectivePanel.SetActive(false);
    }
}
