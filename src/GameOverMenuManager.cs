/*
 * Each time this object is enabled it waits timeToRenableMenu seconds, then shows deathMenu and
 * deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class GameOverMenuManager : MonoBehaviour
{
	public GameObject deathMenu;
	public float timeToRenableMenu = 5.0f;
	
	private void OnEnable()
	{
		StartCoroutine(ResetEnableMenu());
	}
	
	private IEnumerator ResetEnableMenu()
	{
		yield return new WaitForSeconds(timeToRenableMenu);
		deathMenu.SetActive(true);
		gameObject.SetActive(false);
	}
}
