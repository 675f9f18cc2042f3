/*
 * Trigger that hands the player the keys listed on it. For each keyID it adds a key with its
 * localized message to the key manager, then shows all those messages at once, plays a master or
 * normal chest sound, and may destroy other objects or itself. keyID and foundMessageLocale are
 * parallel arrays read at the same index, so foundMessageLocale needs at least as many entries as
 * keyID.
 */
using UnityEngine;

[AddComponentMenu("Lurk/Quest Start")]
public class KeyChests : MonoBehaviour {
	public int[] keyID;
	public string[] foundMessage; // unused
	public string[] foundMessageLocale;
	public bool singleItem = true;
	public bool isMasterChest = false;
	public bool disableTriggerAfterCollecting = true;
	public bool destroyAnObjectAfterCollecting = true;
	public GameObject[] objectsToDestroy;
	public float displayMessageTime = Utils.defaultDisplayMessageTime;
	bool isColliding = false;
	void OnTriggerEnter(Collider other) {
		if (!isColliding) {
			isColliding = true;
			if (other.gameObject.tag == "Player") {
				if (disableTriggerAfterCollecting) {
					// Disabling this collider stops later entries from granting the keys again.
					collider.enabled = false;
				}
				string str = string.Empty;
				for (int loop = 0; loop < keyID.Length; loop++) {
					if (!GM.GetKeyManager().HasKey(keyID[loop])) {
						if (foundMessageLocale[loop] != null) {
							GM.GetKeyManager().AddKeyToInventory(keyID[loop],Localization.Get(foundMessageLocale[loop], gameObject.name));
						} else {
							Debug.LogError("Assign message to gameobject: " + gameObject.name);
						}
					} else {
						// A key that is already held is added again only when singleItem is false.
						if (!singleItem) {
							GM.GetKeyManager().AddKeyToInventory(keyID[loop],Localization.Get(foundMessageLocale[loop], gameObject.name));
						}
					}
					// The message is shown for every key, whether it was held already or not, and
					// the messages are joined with no separator.
					str += Localization.Get(foundMessageLocale[loop], gameObject.name);
				}
				GM.GetDisplayMessageToUser().DisplayMessage(str, Utils.MESSAGESTYLE.QUESTITEMPICKUP,displayMessageTime);
				if (isMasterChest) {
				 	SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.MasterChestSounds.ToString()));
				} else {
				 	SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.KeyChestSounds.ToString()));
				}
				if (destroyAnObjectAfterCollecting) {
					// With an empty objectsToDestroy list, the chest object itself is destroyed
					// instead.
					if (objectsToDestroy.Length > 0) {
						for(int i = 0; i < objectsToDestroy.Length; i++) {
							Destroy (objectsToDestroy[i]);
						}
					} else {
					Destroy(gameObject);
					}
				}
			}
			isColliding = false;
		}
	}
}
