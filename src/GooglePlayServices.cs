using UnityEngine;
using System.Collections;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Handles sign-in notices and the persistent egg count that drives the tiered achievements.
/// </summary>
public class GooglePlayServices : MonoBehaviour {
	
	//Notification for each authentication success or failed later
	public GameObject loginSuccess;
	public GameObject loginFailed;
	public GameObject loggedOutSuccessful;
	/// <summary>
	/// Static and separate from Level.numEgg; loaded from and saved to the "numEgg" key.
	/// </summary>
	public static int numEgg;
	
	private int numEggRookie = 25;
	private int numEggNovice = 50;
	private int numEggExpert = 250;
	private int numEggMaster = 500;
	private int numEggChampion = 1000;
	
	
	// Use this for initialization
	void Start () {
		// Must run before any Social call so that Social routes to Play Games.
		PlayGamesPlatform.Activate ();

		//implement login centeral process
		if(!Social.localUser.authenticated){
			// The result here is ignored; LogIn authenticates again and shows the matching notice.
			Social.localUser.Authenticate((bool success) => {
				Debug.Log("Process completed successfully!");
				LogIn(); //use logIn method to double check
			});
		}
		// A missing key reads as 0.
		numEgg = PlayerPrefs.GetInt("numEgg");
		// Only modes whose static flag is already set when this Start runs get reported.
		Achievements();
		IncrementalAchievements();

	}
	//create login success method  
	public void LogIn(){
		Social.localUser.Authenticate ((bool success) => {
			if(success){
				Debug.Log("You've successfully logged in"); //Debug in console -- logUnity
				//show notification successful
				StartCoroutine(LoggedIn());
			}
			else{
				Debug.Log("Login failed for some reason");
				//show notification failed 
				StartCoroutine(FailedLogged());
			}
		});
	}
	//logout method
	public void LogOut(){
		PlayGamesPlatform.Instance.SignOut(); //access GooglePlayGames to logout
		StartCoroutine(LoggedOutSuccessful());
	
	}
	
	//show each results 
	public void ShowLeaderboards(){
		Social.ShowLeaderboardUI ();
	}

	public void ShowAchievements(){
		Social.ShowAchievementsUI ();
	}
	
	//create access checker using condition for each achievements 
	public void Achievements(){
		if (StartChallengeGameController.ChallengeMode) {
			// Progress 100 unlocks a standard achievement.
			Social.ReportProgress("ACHIEVEMENT_ID_6", 100.0f, (bool success) => {});
		}
		
		if(StartClassicGameController.ClassicMode){
			Social.ReportProgress("ACHIEVEMENT_ID_7", 100.0f, (bool success) => {});
		}

		if(TimedModeGameController.TimedMode){
			Social.ReportProgress("ACHIEVEMENT_ID_8", 100.0f, (bool success) => {});

		}
		
}

	public void IncrementalAchievements(){
		// Tiers are cumulative: at 60 eggs the first two blocks both run, and they run again on
		// each later call. Progress 0 reveals an achievement rather than unlocking it.
		if(numEgg == numEggRookie || numEgg > numEggRookie){
			//unlock incremental achievement
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_1", numEggRookie, (bool success) => {});
			//unlock normal achievements 
			Social.ReportProgress("ACHIEVEMENT_ID_2", 0, (bool success) => {});
		}
		if(numEgg == numEggNovice || numEgg > numEggNovice){
			//unlock incremental achievement
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_2", numEggNovice, (bool success) => {});
			//unlock normal achievements 
			Social.ReportProgress("ACHIEVEMENT_ID_3", 0, (bool success) => {});
		}
		if(numEgg == numEggExpert || numEgg > numEggExpert){
			//unlock incremental achievement
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_3", numEggExpert, (bool success) => {});
			//unlock normal achievements 
			Social.ReportProgress("ACHIEVEMENT_ID_4", 0, (bool success) => {});
		}
		if(numEgg == numEggMaster || numEgg > numEggMaster){
			//unlock incremental achievement
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_4", numEggMaster, (bool success) => {});
			//unlock normal achievements 
			Social.ReportProgress("ACHIEVEMENT_ID_5", 0, (bool success) => {});
		}
		if(numEgg == numEggChampion || numEgg > numEggChampion){
			//unlock incremental achievement
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_5", numEggChampion, (bool success) => {});
		}
	}
	
	//increment method, so that we can count how many egg the player got
	public void  AddEgg(){
		// The count is saved only after the achievements are reported.
		numEgg ++;
		IncrementalAchievements();
		//save data
		PlayerPrefs.SetInt("numEgg", numEgg);
		
	}

	//coroutine message suceess, only last for 0.5 second
	public IEnumerator LoggedIn(){
		// WaitForSeconds uses scaled time, so while timeScale is 0 the notice stays up.
		loginSuccess.SetActive(true);
		yield return new WaitForSeconds (0.5f);
		loginSuccess.SetActive(false);
	}
	
	//coroutine message failed 
	public IEnumerator FailedLogged(){
		loginFailed.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		loginFailed.SetActive(false);
	}
	//coroutine message logout
	public IEnumerator LoggedOutSuccessful(){
		loggedOutSuccessful.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		loggedOutSuccessful.SetActive(false);
	}
}
