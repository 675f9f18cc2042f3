using UnityEngine;

[AddComponentMenu("Lurk/Dungeon Door Security or Quest Complete")]
public class DungeonDoorSecurity : MonoBehaviour {
    //Key System
    //Used if you want the player to need some key to open the door.
    //You can also use this to update a Quest Item

    public int[] keyID;
	public string[] keyMessage;
	public string[] keyMessageLocale;
    public bool isMagicalDoor = false;

    //This will allow you attach other objects to trigger on and off.
    public GameObject[] objectToModifyOnUnlock;
    public bool[] enableObjectOnUnlock; //True if we should enable
    public bool[] disableObjectOnUnlock; //True if we should disable
    public bool[] disableTriggerAfterUseOnUnlock; //True the trigger and disable the trigger
    public string unlockMessage = "Door is unlocked";
   	public string unlockMessageLocale = "DoorIsUnlocked";
	public float displayMessageTime = Utils.defaultDisplayMessageTime;

    // Player reaches the door
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
            //Send a key check through the GM system
            string displayString = string.Empty;
            string messageString = string.Empty;
            int keyCount = 0; //We need to check how many keys we have associated with this DoorSecurity. 

            // keyID and keyMessage are parallel arrays, so keyMessage must be at least as long as
            // keyID.
            for(int i = 0; i < keyID.Length; i++)
            {
                if (keyMessage[i] != null)
                {
                    if (GM.GetKeyManager().HasKey(keyID[i]))
                    {
                        // Nulling the message marks this key as used. Later visits count it
                        // without taking another key from the inventory.
                        keyMessage[i] = null; //Clear message
                        GM.GetKeyManager().RemoveKeyFromInventory(keyID[i]);

                        keyCount++; //Add to the key count
                    }
                    else
                    {
                       //Player doesn't have key. Build the message up for them
                       messageString += "\r\n" + Localization.Get(keyMessage[i], gameObject.name);
                    }
                }
                else
                {
                    //If the message is null, obviously the player has the key assigned at that ID
                    keyCount++;
                }
            }

            // The door opens only when every slot counts, either matched now or nulled on an
            // earlier visit. With no keyIDs it opens on the first touch.
            if(keyCount == keyID.Length)
            {
                //We have all the keys
                if (isMagicalDoor) {
                    SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.DoorMagicOpenSounds.ToString()));
                } else {
                    SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.DoorOpenSounds.ToString()));
                }
                displayString += "\r\n" + Localization.Get(unlockMessageLocale, gameObject.name);

                CheckForObjectActivations();
                // Destroy is deferred to the end of the frame, so the message call below still
                // runs.
                Destroy(gameObject);

                GM.GetDisplayMessageToUser().DisplayMessage(displayString, Utils.MESSAGESTYLE.QUESTCOMPLETE, displayMessageTime);
            }
            else
            {
                if (!isMagicalDoor)
                {
                    SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.DoorLockedSounds.ToString()), false, 0,
                        SoundManager.GetVolumeSFX(), Random.Range(0.6f, 1.2f));
                }
                else {
                    SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.DoorMagicLockedSounds.ToString()), false, 0,
                        SoundManager.GetVolumeSFX(), Random.Range(0.6f, 1.2f));
                }
                
                // messageString lists each missing key's message on its own line.
                GM.GetDisplayMessageToUser().DisplayMessage(messageString, Utils.MESSAGESTYLE.QUESTITEMREQUIRED, displayMessageTime);
                
            }
        }
    }

    // Find the objects and either activate or disable
    private void CheckForObjectActivations()
    {
        // objectToModifyOnUnlock, disableObjectOnUnlock and disableTriggerAfterUseOnUnlock are
        // indexed by enableObjectOnUnlock, so each must be at least as long. When both flags are
        // set, enable wins.
        for (int x = 0; x < enableObjectOnUnlock.Length; x++)
        {
            if (enableObjectOnUnlock[x])
            {
                //Enable the object
                objectToModifyOnUnlock[x].SetActive(true);
            }
            else if (disableObjectOnUnlock[x])
            {
                //Disable the object
                objectToModifyOnUnlock[x].SetActive(false);
            }

            if (disableTriggerAfterUseOnUnlock[x])
            {
                this.enabled = false;
            }
        }
    }
}
