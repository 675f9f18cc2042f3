/*
 * Waits timeToTransitionToMain seconds after the object wakes, then loads the advert scene when
 * isDemo is set and the main menu scene otherwise.
 */
using UnityEngine;
using System.Collections;

public class KeysOfNineTransition : MonoBehaviour {
	public bool isDemo = false;
	
	public float timeToTransitionToMain = 1f;
	public string levelName_MainMenu = "MainMenu";
	public string levelName_Ad = "Advert_DungeonLurkFull";
	
	void Awake() {
		StartCoroutine(StartMainMenu(timeToTransitionToMain));
	}
	
	IEnumerator StartMainMenu(float timeToWait) {

		yield return new WaitForSeconds(timeToWait);
		if (isDemo) {
			Application.LoadLevel(levelName_Ad);
		} else {
			Application.LoadLevel(levelName_MainMenu);
		}
	}
}
