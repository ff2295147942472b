using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Timed-mode objectives: each level needs as many eggs and roosters as its number.
/// </summary>
public class Level : MonoBehaviour {
	
	public TimedModeGameController timeModeGC;
	public Text levelText;
	public Text highlevelText;
	public Text eggText;
	public Text roosterText;
	public Text timerTextDisplay;
	public Text subTime;
	
	public GameObject levelUp;
	public float bonusTime;
	
	public static int numEgg, numRooster;
	private static int targetEgg, targetRooster;
	public static int curlevel;
	public static int highlevel;
	
	

	// Use this for initialization
	void Start () {
		// The level and its counts restart on every scene load; the best level comes from PlayerPrefs,
		// 0 if unset.
		curlevel = 1;
		ResetNum();
		highlevel = PlayerPrefs.GetInt("highlevel");
		
		UpdateLevel();
		
		//initially
		UpdateObjectives();
	}

	
	/// <summary>
	/// Level 3 needs 3 eggs and 3 roosters; levelling up needs both counts exactly equal to the
	/// target.
	/// </summary>
	public void UpdateObjectives(){
		//define
		targetEgg = curlevel;
		targetRooster = curlevel;
		
		eggText.text = "       Egg: " + numEgg + " / " + targetEgg;
		roosterText.text = "       Rooster: " + numRooster + " / " + targetRooster; 
		if (numEgg == targetEgg && numRooster == targetRooster){
			NextLevel();
		}
	}
	
	/// <summary>
	/// The count is capped at the target, so extra eggs never step past the equality check.
	/// </summary>
	public void AddEgg(){
		//stop at your own number
		if(numEgg < targetEgg){ numEgg ++;}
		if(numEgg >= targetEgg){ numEgg = targetEgg;}
		UpdateObjectives();
	}
	public void AddRooster(){
		//stop at your own number
		if(numRooster < targetRooster){ numRooster ++;}
		if(numRooster >= targetRooster) {numRooster = targetRooster;}
		UpdateObjectives();
	}
	
	public void NextLevel(){
		curlevel ++;
		//Display LEVEL UP message
		StartCoroutine(Activate());
		//add bonus time
		if(TimedModeGameController.TimedMode){
			//dynamic, the more level, the more bonus time given 
			bonusTime = 5f + 0.5f * curlevel;
			// Uses the new level: reaching level 2 adds 6 s, reaching level 4 adds 7 s.
			timeModeGC.timeLeft += bonusTime;
			StartCoroutine(DisplayBonusTime());
			//call resetNum and UpdateObjectives
			ResetNum();
			// Counts are zeroed first so the new targets show 0/N and this call cannot level up
			// again at once.
			UpdateObjectives();
		}
		//update level
		UpdateLevel();
	}
	
	//zerolization for next load
	private void ResetNum(){
		numEgg = 0;
		numRooster = 0;
	}
	
	private void UpdateLevel() {
		levelText.text ="LEVEL:\n" + curlevel;
		UpdateHighLevel();
	}
	
	private void UpdateHighLevel(){
		int highestLevel = PlayerPrefs.GetInt("highlevel", 0);
		
		// Only a new best is written back to PlayerPrefs.
		if(curlevel > highestLevel){
			highlevel = curlevel;
			PlayerPrefs.SetInt("highlevel", highlevel);
		}
		highlevelText.text ="HIGHEST LEVEL:\n" +PlayerPrefs.GetInt("highlevel");
		print(PlayerPrefs.GetInt("highlevel"));
		//UpdateScore to Leaderboard
		if(Social.localUser.authenticated){
			// Sent on every level update while signed in, even when the best is unchanged.
			Social.ReportScore(highlevel, "LEADERBOARD_ID",(bool success) => {});
		}
	}
	
	//show LevelUp Message for few seconds
	public IEnumerator Activate(){
		levelUp.SetActive(true);
		yield return new WaitForSeconds(1f);
		levelUp.SetActive(false);
	}
	
	public IEnumerator DisplayBonusTime(){
		timerTextDisplay.text ="+" + bonusTime;
		timerTextDisplay.enabled = true;
		yield return new WaitForSeconds(1f);
		timerTextDisplay.enabled = false;
	}
	
	public void DisplaySubTime(){
		StartCoroutine(SubTime());	
	}
	public IEnumerator SubTime(){
		// Only shows the text; the remaining time is not changed here.
		subTime.text = "-10";
		subTime.enabled = true;
		yield return new WaitForSeconds(1f);
		subTime.enabled = false;
	}
	
	
}
