using System.Collections;
using UnityEngine;

/// <summary>Shows one timed, style-coloured message at a time, and the saved coin count.</summary>
public class DisplayMessageToUser : MonoBehaviour {
	public UILabel lblMessage;
	public UILabel lblGold;

	// One per Utils.MESSAGESTYLE, in its order.
	static readonly Color[] styleColours = {
		new Color(1f, 0.6f, 0.2f, 1f),
		new Color(1f, 1f, 1f, 1f),
		new Color(1f, 0.85f, 0.2f, 1f),
		new Color(0.5f, 0.8f, 1f, 1f),
		new Color(0.4f, 1f, 0.4f, 1f),
		new Color(1f, 0.4f, 0.4f, 1f)
	};
	int messageCount;

	public void DisplayMessage(string text, Utils.MESSAGESTYLE style, float seconds) {
		messageCount++;
		lblMessage.text = text;
		lblMessage.color = styleColours[(int)style];
		StartCoroutine(ClearMessage(messageCount, seconds));
	}

	IEnumerator ClearMessage(int message, float seconds) {
		yield return new WaitForSeconds(seconds);
		if (message == messageCount) {
			lblMessage.text = string.Empty;
		}
	}

	public void UpdateGoldCount() {
		lblGold.text = PlayerPrefs.GetInt(Utils.CURRENCYTYPE.COINS.ToString()).ToString();
	}
}
