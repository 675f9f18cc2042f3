/*
 * Whenever enabled, shows the localized result message in the chosen style for 20 seconds and ends
 * the game through GM.GameOver.
 */
using UnityEngine;

public class Orc1_SneakBy : MonoBehaviour {

	public string resultMessage = "You sneaked by";
	public Utils.MESSAGESTYLE messageStyle = Utils.MESSAGESTYLE.EMOTIONCHANGE;
	void OnEnable() {
		GM.GetDisplayMessageToUser().DisplayMessage(Localization.Get(resultMessage, gameObject.name),messageStyle, 20);
		GM.GameOver();
	}
}
