using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class StartChallengeGameController : MonoBehaviour {
	
	public GameObject[] challengeMode;
	public Transform[] spawnPoints;
	public Camera cam;
	public int spawnCount;//instantiate x times
	public float timeLeft;
	
	public float spawnWait;
	
	public static bool counting;
	public static bool ChallengeMode;
	public static bool gameOver;
	
	public Text scoreText;
	public Text highscoreText;
	public Text levelText;
	public Text highestlevelText;
	
	public GameObject pauseButton;
	public GameObject homeButton;
	public GameObject restartButton;
	
	public GameObject gameOverText;
	public AudioSetting audioManager;
	public GooglePlayServices gps;
	
	// Use this for initialization
	void Start () {
		// gameOver is cleared first: the spawn loop checks it before its first yield.
		gameOver =false;
		StartChallenegeGame();
		ChallengeMode = true; //for other script
		highscoreText.enabled = false;
		highestlevelText.enabled = false;
		// Runs after ChallengeMode is set, so the challenge achievement is reported.
		gps.Achievements();
	}

	public void StartChallenegeGame(){
		//load ad
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		scoreText.enabled = true;
		levelText.enabled = true;
		pauseButton.SetActive(true);
		StartCoroutine(SpawnChallenge()); 
	}
	
	public IEnumerator SpawnChallenge(){
		// gameOver is set elsewhere and is checked before each spawn.
		while (gameOver == false){
			SpawnMobs();
			// A spawnWait of 0 spawns one mob every frame.
			yield return new WaitForSeconds(spawnWait);}
		
		gameOverText.SetActive (true);
		pauseButton.SetActive(false); 
		
		//ad display time
		yield return new WaitForSeconds (1f);
		// Skipped if no ad is ready; the sequence continues either way.
		if (Advertisement.isReady()) {
			Advertisement.Show (); }
		//stop playing any sounds
		audioManager.PauseMusic();
		
		//Detail score game over and zero reset
		yield return new WaitForSeconds(0.5f);
		// After 0.5 s the live score and level give way to the best score and level.
		scoreText.enabled =  false;
		levelText.enabled = false;
		highscoreText.enabled = true;
		highestlevelText.enabled = true;
		//Game over display
		homeButton.SetActive (true);
		restartButton.SetActive (true); 
	}
	
	//set the method for backup rather than code them all into spawn
	private void SpawnMobs(){
		//Instantiate enemies at several random points
		GameObject animal = challengeMode[Random.Range(0, challengeMode.Length)]; //pick randomly in the array
		Vector3 spawnPosition = spawnPoints[Random.Range(0, spawnPoints.Length)].position; //wave randomly
		Quaternion spawnRotation = Quaternion.identity;
		Instantiate(animal, spawnPosition, spawnRotation);
	}

}
