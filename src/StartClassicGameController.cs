using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

//for simplication, we use mostly if for the execution


public class StartClassicGameController : MonoBehaviour {
    //list
	public GameObject[] classicMode;
	public Transform[] spawnPoints;
	public Camera cam;
	public float timeLeft;
	public static bool counting;
	public static bool ClassicMode;
	public static bool gameOver;
	
	//Score border
	public Text scoreText;
	public Text highscoreText;
    public Text timerText;
    
    //setting
	public GameObject homeButton;
	public GameObject restartButton;
	public GameObject pauseButton;
	
	//ChickenBoss
	public GameObject bossChicken;
	public GameObject bonusText;
	public GameObject gratzText;
	public GameObject gameOverText;
	public AudioSetting audioSetting;
    
    //timer
	void FixedUpdate(){
		if(counting == true){
			// Fixed step inside FixedUpdate; stops while timeScale is 0.
			timeLeft -= Time.deltaTime;
			if(timeLeft < 0){timeLeft = 0;}
			// Rounds to nearest, so 29.6 seconds left shows 30.
			timerText.text = "TIME LEFT:\n" + Mathf.RoundToInt(timeLeft);
		}
	
	}
	
	public GooglePlayServices gps;
	
	// Use this for initialization
	void Start () {
		// The coroutine's first step is a 0.5 s wait, so the flags below are set before any spawn.
		StartClassicGame();
		ClassicMode = true;
		gameOver = false;
		// Runs after ClassicMode is set, so the classic achievement is reported.
		gps.Achievements();
	}
	
	//start game are not involved in aferwards game flow so that we can simply ignore it
	public void StartClassicGame(){
		//load ad
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		
		//active texts
		scoreText.enabled =  true;
		highscoreText.enabled = true;
		timerText.enabled = true;
		
		//save pause setting
		pauseButton.SetActive(true);
		StartCoroutine(SpawnClassic()); 
	}
	
	//IEnumerator - so that the game can run without evenly spawn
	public IEnumerator SpawnClassic(){
		
		yield return new WaitForSeconds(0.5f);
		// The timer only starts after the half-second delay.
		counting = true;
		while (timeLeft > 0){
			//Instantiate enemies at several random points
			GameObject animal = classicMode[Random.Range(0, classicMode.Length)]; //pick randomly in the array
			Vector3 spawnPosition = spawnPoints[Random.Range(0, spawnPoints.Length)].position; //wave randomly
			Quaternion spawnRotation = Quaternion.identity;
			Instantiate(animal, spawnPosition, spawnRotation);
			// Equal bounds fix the gap at 0.6 s, about 50 spawns in 30 s.
			yield return new WaitForSeconds (Random.Range (0.600f, 0.600f));

		}
		
		//clear the pause button
		pauseButton.SetActive(false); 
		
		
		//if player got higher score, then spawn extra big chicken that brings bonus
		if (Score.score >= 1000){
			// The bonus phase only runs at 1000 points or more and adds 14 s (1 + 3 + 10).
			yield return new WaitForSeconds(1);
			bonusText.SetActive (true);
			yield return new WaitForSeconds(3);
			bonusText.SetActive (false);
			bossChicken.SetActive (true);
			yield return new WaitForSeconds (10);
			bossChicken.SetActive (false);
		}
		
		//Active GratzText
		gameOver = true;
		yield return new WaitForSeconds(1);
		audioSetting.PauseMusic();
		gratzText.SetActive (true);
		
		yield return new WaitForSeconds(1.5f);
		
		
		//show ad
		if (Advertisement.isReady()) {
			// Skipped when no ad is ready; the game-over screen follows either way.
			Advertisement.Show (); }
		
		
		yield return new WaitForSeconds(0.5f);
		//deactive GratzText
		gratzText.SetActive (false);
		//deactive timerText
		timerText.enabled =  false;
		
		//Game over display 
		gameOverText.SetActive (true);
		homeButton.SetActive (true);
		restartButton.SetActive (true); 
	}

}
