/*
 * Handles scene loads, restarts and quitting, and resets the static mode flags and counters that
 * the classic, challenge and timed controllers, Score, ScoreLevelManager and Level keep between
 * scenes. Loads go through Application.LoadLevel with a given scene name or the current level
 * index. Which counters get reset depends on the mode flags that are set when the reset runs, so a
 * reset has to come before those flags are cleared.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public static GameManager gameManager;
	public GameObject logoDisplay;
	public GameObject pauseButton;
	public GameObject audioOn;
	public GameObject audioOff;
	
	public Canvas hudCanvas;
	
	public PlayerTouchController playerTouchController;
	public PauseManager pauseManager;
	//Classic
	public  StartClassicGameController classicGC;
	//Challenge
	public  StartChallengeGameController challengeGC;
	//TIMEDMODE
	public TimedModeGameController timedModeGC;
	public Score score;
	public Level level;
	public ScoreLevelManager scorelevelManager;
	
	/// <summary>
	/// Clears the mode flags and the challenge game-over flag, but leaves scores, timers and the
	/// pause state unchanged.
	/// </summary>
	public void LoadMenuScene(string level){
		Application.LoadLevel(level);
		StartChallengeGameController.ChallengeMode = false;
		StartChallengeGameController.gameOver = false;
		StartClassicGameController.ClassicMode = false;
		TimedModeGameController.TimedMode = false;
	}
	
	/// <summary>
	/// GameReset runs before the flags are cleared, because it reads those same flags to pick which
	/// counters to zero.
	/// </summary>
	public void LoadHomeScene(string level){
		Application.LoadLevel(level);
		GameReset();
		StartClassicGameController.ClassicMode = false;
		StartChallengeGameController.ChallengeMode = false;
		TimedModeGameController.TimedMode = false;
	}
	public void LoadStartClassicScene(string level){
		Application.LoadLevel(level);
	}
	public void LoadStartChallengeScene(string level){
		Application.LoadLevel(level);		
	}
	public void LoadHelpScene(string level){
		Application.LoadLevel(level);
	}
	
	public void RestartLevel(){
		Application.LoadLevel(Application.loadedLevel);
		GameReset();
	}

	/// <summary>
	/// Unlike RestartLevel, this skips GameReset, so the HUD, pause state and coroutines stay as
	/// they are. Only each active mode's counters go back to their starting values, for example 30
	/// seconds for classic, or level 1 with a next-level target of 100 for challenge.
	/// </summary>
	public void Restart(){
		Application.LoadLevel(Application.loadedLevel);

		//re-0
		if (StartClassicGameController.ClassicMode) {
			Score.score = 0;
			classicGC.timeLeft = 30;
			StartClassicGameController.gameOver = false;
		}

		if (StartChallengeGameController.ChallengeMode) {
			ScoreLevelManager.score = 0;
			ScoreLevelManager.curlevel = 1;
			ScoreLevelManager.scoreToNextLevel = 100;
			StartChallengeGameController.gameOver = false;
		}

		if (TimedModeGameController.TimedMode) {
			timedModeGC.timeLeft = 30;
			Level.curlevel = 1;
			Level.numEgg = 0;
			Level.numRooster = 0;
			TimedModeGameController.gameOver = false;
		}
	}

	public void GameReset(){
		//stop all the spawning mobs
		StopAllCoroutines();
		hudCanvas.enabled = false;
		pauseManager.UnPause();
		pauseButton.SetActive(false);
		
		//re-0
		if(StartClassicGameController.ClassicMode){
			Score.score = 0;
			classicGC.timeLeft = 30;
		}
		if(StartChallengeGameController.ChallengeMode){
			ScoreLevelManager.score = 0;
			ScoreLevelManager.curlevel = 1;
			ScoreLevelManager.scoreToNextLevel = 100;
			StartChallengeGameController.gameOver = false;
		}
		if(TimedModeGameController.TimedMode){
			timedModeGC.timeLeft = 30;
			Level.curlevel = 1;
			Level.numEgg = 0;
			Level.numRooster = 0;
		}
	}
	
	public void QuitGame(){
		Application.Quit();
	}
}
