/*
 * Shows or hides the settings menu and swaps two setting buttons, so after either call only one of
 * them is active.
 */
using UnityEngine;

public class SettingManager : MonoBehaviour {

	public GameObject settingMenu;
	public GameObject helpButton;
	public GameObject settingButton1;
	public GameObject settingButton2;

	public void Open () {
		settingMenu.SetActive (true);
		settingButton1.SetActive (false);
		settingButton2.SetActive (true);
	}

	public void Close () {
		settingMenu.SetActive (false);
		settingButton1.SetActive (true);
		settingButton2.SetActive (false);
	}
}
