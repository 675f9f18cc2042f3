/*
 * On enable, optionally shows the localized game-over text as a ten-second story message, then
 * calls GM.GameOver.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
	public string gameOverMessage = "GameOver";
	public bool useMessage = true;
	
	private void OnEnable()
	{
		if(useMessage){
			GM.GetDisplayMessageToUser().DisplayMessage(
				Localization.Get(gameOverMessage, gameObject.name), Utils.MESSAGESTYLE.STORY, 10.0f);
		}
		GM.GameOver();
	}
}
