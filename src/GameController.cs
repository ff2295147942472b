using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Shared state lives in static flags, so it outlives scene loads and is visible to every instance.
/// </summary>
public class GameController : MonoBehaviour {
	public static bool gameOn;
	public static bool isOn = true;
	public Canvas settingCanvas;
	public Transform[] spawnPoints;
	public GameObject[] classicMode;
	public Camera cam;
	public float timeLeft;
	public static bool ClassicMode;
	public static bool ChallengeMode;
	public AudioSource bgMusic;
	public static bool counting;
	public static bool GameOver;
	public Text timerText;
	public Text scoreText;
	public Text highscoreText;
	public GameObject bossChicken;
	public GameObject bonusText;
	public GameObject gratzText;
	public GameObject gameOverText;
	public GameObject homeButton;
	public GameObject pauseButton;
	public PlayerTouchController playerTouchController;
	public Score score;
	public StartChallengeGameController challengeGC;
	
	//TIMER
	void FixedUpdate(){
		if(counting == true){
			// Inside FixedUpdate deltaTime is the fixed step, and it stops advancing while
			// timeScale is 0.
			timeLeft -= Time.deltaTime;
			if(timeLeft < 0)
			{timeLeft = 0;}
			// Rounds to nearest, so 29.6 seconds left shows 30.
			timerText.text = "TIME LEFT:\n" + Mathf.RoundToInt(timeLeft);
		}
	}//end of timer
	
	//all the scene is active when gameOn is true
	public void StartClassicGame(){
		//load ad
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		
		ClassicMode = true;
		gameOn = true;

		//AUDIO

		//bg music
		if(isOn == true){
			bgMusic.GetComponent<AudioSource>().enabled= true;
		}
		if(isOn == false){
			GetComponent<AudioSource>().enabled= false;
		}
		//score texts
		scoreText.enabled =  true;
		highscoreText.enabled = true;
		timerText.enabled = true;
		pauseButton.SetActive(true);
		StartCoroutine(SpawnClassic());
		
	}
	//challenge rounds run through the scene's challenge controller
	public void StartChallenegeGame(){
		ChallengeMode = true;
		StartChallengeGameController.ChallengeMode = true;
		StartChallengeGameController.gameOver = false;
		challengeGC.StartChallenegeGame();
	}

	//IEnumerator - so that the game can run without evenly spawn
	public IEnumerator SpawnClassic(){
		
		// The timer only starts counting after this half-second delay.
		yield return new WaitForSeconds(0.5f);
		counting = true;
		while (timeLeft > 0){
			//Instantiate enemies at several random points
			GameObject animal = classicMode[Random.Range(0, classicMode.Length)]; //pick randomly in the array
			Vector3 spawnPosition = spawnPoints[Random.Range(0, spawnPoints.Length)].position; //wave randomly
			Quaternion spawnRotation = Quaternion.identity;
			Instantiate(animal, spawnPosition, spawnRotation);
			// Both bounds are equal, so the gap is fixed at 0.6 s; 30 s of time gives about 50
			// spawns.
			yield return new WaitForSeconds (Random.Range (0.600f, 0.600f));

		}
		pauseButton.SetActive(false); //remove the pause button

		//if player got higher score, then spawn extra big chicken that brings bonus
		if (Score.score >= 1000){
			// The bonus phase only runs at 1000 points or more and adds 14 s (1 + 3 + 10) before
			// the end text.
			yield return new WaitForSeconds(1);
			bonusText.SetActive (true);
			yield return new WaitForSeconds(3);
			bonusText.SetActive (false);
			bossChicken.SetActive (true);
			yield return new WaitForSeconds (10);
			bossChicken.SetActive (false);
		}
		
		yield return new WaitForSeconds(1f);
		gratzText.SetActive (true);
		
		yield return new WaitForSeconds(1.5f);
		// The ad is skipped when not ready; the game-over screen follows either way.
		if (Advertisement.isReady()) {
			Advertisement.Show (); }
		
		yield return new WaitForSeconds(0.5f);
		gratzText.SetActive (false);
		timerText.enabled =  false;
		
		//stop playing the audio
		GetComponent<AudioSource>().Stop();
		
		//Game over display 
		gameOverText.SetActive (true);
		homeButton.SetActive (true);
	}

}
