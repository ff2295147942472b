/*
 * Runs the main menu: switches between the menu and HUD canvases, signs the player in and out of
 * Google Play Games through the Social API, and shows a result message for 1.5 seconds after each
 * action. Start has to run first, because the sign-out and achievement calls cast Social.Active to
 * PlayGamesPlatform, which Activate installs.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using Achievement = GooglePlayGames.BasicApi.Achievement;

public class MainMenu : MonoBehaviour {
	
	public GameObject logIn;
	public GameObject showAchievements;
	public GameObject showLeaderboards;
	public GameObject logOut;
	
	public GameObject startgame;
	public GameObject loginSuccess;
	public GameObject loginFailed;
	public GameObject logoutSuccess;
	public GameObject logoutFailed;
	public Canvas hudCanvas;
	public Canvas mainmenuCanvas;
	
	public int incrementalCount = 5;
	private string incremental = "ACHIEVEMENT_ID_1";
	
	void Start () {
		PlayGamesPlatform.Activate();
		// The menu shows first; StartGame swaps the two canvases.
		hudCanvas.enabled = false;
		mainmenuCanvas.enabled = true;
	}

	
	//Only received the success and processing feedback
	public void StartGame(){
		Debug.Log("You are pressing the start game button");
		hudCanvas.enabled = true;
		mainmenuCanvas.enabled = false;
	}
	
	public void LogIn(){
		Social.localUser.Authenticate ((bool success) => {
			if(success){	
				//show notification successful
				StartCoroutine(ShowMessage(loginSuccess));
			}
			   
			else{
				//show notification failed 
				StartCoroutine(ShowMessage(loginFailed));
			}
		});
	}
	//logout method
	public void LogOut(){
		((PlayGamesPlatform)Social.Active).SignOut();
		// The success message appears without waiting for any result from SignOut.
		StartCoroutine(ShowMessage(logoutSuccess));
		
	}

	//show a message for a moment
	private IEnumerator ShowMessage(GameObject message){
		message.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		message.SetActive(false);
	}
	
	/// <summary>
	/// Adds 25 steps to the stored incremental achievement only when a user is signed in; otherwise
	/// nothing is reported.
	/// </summary>
	public void IncrementalAchievement(){
		if(Social.localUser.authenticated){
			//unlock incremental first step
			((PlayGamesPlatform)Social.Active).IncrementAchievement(incremental, 25,(bool success) => {});
		}
	}
	
	public void ShowAchievements(){
		Social.ShowAchievementsUI ();
	}
	public void ShowLeaderboard(){
		Social.ShowLeaderboardUI ();
	}

}
