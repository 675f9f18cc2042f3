/*
 * Keeps the player's collected keys as a list of DungeonKey entries and answers lookups by keyID;
 * DisplayKeys joins every key's message under a localized title, or a localized empty notice, and
 * shows it as a quest-item message with a button sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class DungeonKeysManager : MonoBehaviour {

	public DungeonKeyTracker[] keyTrackers;
	public string[] dungeonKeys;
	
	public List<DungeonKey> myKeys = new List<DungeonKey>();
	
	public float displayMessageTime = Utils.defaultDisplayMessageTime;
	public void DisplayKeys() {
		string str = string.Empty;
		if (myKeys.Count > 0) {
			str = str + "----" + Localization.Get("QuestLogTitle", gameObject.name) + "----";
			for (int loop = 0; loop < myKeys.Count; loop++) {
				// Messages appear in the order the keys were added, each on its own line after the
				// title.
				str= str + "\r\n";
				str = str + myKeys[loop].message.ToString();
			}
		} else {
			str = str + "---- " + Localization.Get("NoRecentQuestItems", gameObject.name) + " ----";
		}

		GM.GetDisplayMessageToUser().DisplayMessage
			(str, Utils.MESSAGESTYLE.QUESTITEMPICKUP,displayMessageTime);
		SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.ButtonInventorySounds.ToString()));
	}
	
	public bool HasKey(int keyID) {
		// Lookups take the first entry with a matching keyID. Duplicates can exist because
		// AddKeyToInventory never checks for them, and RemoveKeyFromInventory drops only one of
		// them.
		if (myKeys.Find(i => i.keyID == keyID) != null) {
			return true;
		}
		return false;
	}
	
	public void AddKeyToInventory(int keyID, string message) {
		myKeys.Add(new DungeonKey(keyID,message));

	}
	
	public void RemoveKeyFromInventory(int keyID) {
		DungeonKey foundKey = myKeys.Find(i => i.keyID == keyID);
		if (foundKey != null) {
			myKeys.Remove(foundKey);
		} 
	}
	
	public DungeonKey GetKeyFromInventory(int keyID) {
		DungeonKey foundKey = myKeys.Find(i => i.keyID == keyID);
		if (foundKey != null) {
			return foundKey;
		}
		return null;
	}
}
