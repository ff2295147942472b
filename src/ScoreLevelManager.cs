using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/*	
 *	ScoreLevelManager.cs for Challenge Mode Scene
 * 2017.
 *	Used to keep track of the player's Score and Level
 */


//// SCORE LEVEL MANAGER ////
public class ScoreLevelManager : MonoBehaviour {	
	// Points and scores needed in chickenkiller
	public Rigidbody rooster, egg;
    public Text scoreText, highscoreText, levelText, highlevelText;
	public int eggValue, roosterValue, cookedEggValue, burntEggValue, cookedChickenValue, burntChickenValue;
	/// <summary>
	/// These are static, so other scripts read the same values. Start resets the score and level
	/// for each round.
	/// </summary>
	public static int score, highscore, curlevel, nextlevel, highlevel, scoreToNextLevel;
    public GameObject levelUp;	
   
    void Start ()
	{
		score = 0;
        curlevel = 1;
		// The first level-up comes at 100. Each later goal rises by (new level + 1) × 50, so the
		// goals run 100, then 250, then 450.
		scoreToNextLevel = 100; 
		// Each level-up lowers drag by 0.1, so it is reset to 2 here. At level 5 it is 1.6.
		rooster.drag = 2;
		egg.drag = 2;
        highscore = PlayerPrefs.GetInt("challengehighscore");
        UpdateScore();
		highlevel = PlayerPrefs.GetInt("challengehighlevel");
		UpdateLevel ();
	}
	
	public void AddPoint()  // Point for tapping egg
	{
		score += eggValue;
		UpdateScore ();
	}
	
	public void ExtraPoint()  // Point for tapping rooster
	{
		score += roosterValue;
		UpdateScore ();
	}
	
	public void BonusPoint()  // Point for hitting 'cooked' egg
	{
		score += cookedEggValue;
		UpdateScore ();
	}
	
	public void SubBonusPoint()   // Point for hitting 'burnt' egg
	{
		score += burntEggValue;
		UpdateScore ();
	}
	
	public void MegaPoint()   // Point for hitting 'cooked' rooster
	{
		score += cookedChickenValue;
		UpdateScore ();
	}
	
	public void SubMegaPoint()  // Point for hitting 'burnt' rooster
	{
		score += burntChickenValue;
		UpdateScore ();
	}

	void UpdateScore() 
	{
		// Displaying the score in text
		scoreText.text = "SCORE:\n" + score;
		UpdateHighScore();

        // When get the minimum score to next level
		if (score == scoreToNextLevel || score > scoreToNextLevel) 
		{
			NextLevel ();
		}
		
	}

	void UpdateHighScore()
	{
		int savedHighScore = PlayerPrefs.GetInt("challengehighscore", 0);
		
		// Save a new high score
		if (score > savedHighScore) 
		{
			highscore = score;
			PlayerPrefs.SetInt("challengehighscore", highscore);
		}
        // Displaying and saving the high score in text
		highscoreText.text = "HIGH SCORE:\n" + PlayerPrefs.GetInt("challengehighscore");

        // Report to the leaderboard
        if (Social.localUser.authenticated)
        {
            // The leaderboard gets a report on every score change while the user is signed in.
            Social.ReportScore(highscore, "YOUR_LEADERBOARD_ID", success => { });
        }
    }
	
	void NextLevel()
	{
        // Increase level
		curlevel++;
        // Update Level
		nextlevel = curlevel + 1;
        
        // Moving the goal post
		scoreToNextLevel += nextlevel * 50;
        UpdateLevel();
        StartCoroutine (Activate());
		// Decrease magnet-by-drag speed.
		rooster.drag -= 0.1f;
		egg.drag -= 0.1f;
		print ("Rooster drag is " + rooster.drag);
		print ("Egg drag is " + egg.drag);
	}
	
	void UpdateLevel() 
	{
		// Displaying current level in text
		levelText.text = "LEVEL:\n" + curlevel;
		UpdateHighLevel ();
	}

	void UpdateHighLevel() 
	{
		int savedHighLevel = PlayerPrefs.GetInt("challengehighlevel", 0);
		
		// Save a new highest level
		if (curlevel > savedHighLevel) 
		{
			highlevel = curlevel;
			PlayerPrefs.SetInt("challengehighlevel", highlevel);
		}

        // Displaying and saving the high level in text
		highlevelText.text = "HIGHEST LEVEL:\n" + PlayerPrefs.GetInt("challengehighlevel");
		print (PlayerPrefs.GetInt("challengehighlevel"));
	}
	
	/// <summary>
	/// This shows the banner for one second. A second level-up within that time is hidden when the
	/// earlier coroutine ends.
	/// </summary>
	public IEnumerator Activate()
	{
		levelUp.SetActive(true);
		yield return new WaitForSeconds (1);
		levelUp.SetActive(false);
	}
}
