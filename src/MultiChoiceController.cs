/*
 * Drives a four-option dialogue. Entering the trigger, or enabling the object when openOnEnable is
 * set, plays a page sound, fills the shared dialogue labels with localized question and choice
 * text, freezes the player, shows the dialogue and subscribes the four answer handlers to the
 * system handler's events. Each answer handler closes the dialogue, drops all four subscriptions,
 * gives control back, and turns objects on or off according to its QuestionAnswer, some of them
 * depending on a key from the key manager. A cooldown started on answering keeps the trigger from
 * reopening the dialogue for timeBetweenShowingChoices seconds.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Settings for one option: its label text and the objects its selection turns on or off, with
/// fallback lists used when a required key is missing.
/// </summary>
[System.Serializable]
public class QuestionAnswer {
	public string strChoice = "Choice";
	/// <summary>
	/// When set, objects in resultEnable are turned on only if the player holds keyIdEnable;
	/// otherwise the resultEnableHasNoKey lists are applied.
	/// </summary>
	public bool requireKeyEnable = false;
	/// <summary>
	/// Same rule for resultDisable, keyed on keyIdDisable and using the resultDisableHasNoKey
	/// lists.
	/// </summary>
	public bool requireKeyDisable = false;
	public int keyIdEnable = 0;
	public int keyIdDisable = 0;
	public GameObject[] resultEnable;
	public GameObject[] resultEnableHasNoKey_Enable;
	public GameObject[] resultEnableHasNoKey_Disable;
	public GameObject[] resultDisable;
	public GameObject[] resultDisableHasNoKey_Enable;
	public GameObject[] resultDisableHasNoKey_Disable;
}
/// <summary>
/// The four answers map by number to the system handler's fireAnswer1 to fireAnswer4 events and its
/// lblOption1 to lblOption4 labels.
/// </summary>
public class MultiChoiceController : MonoBehaviour {
	public AnimationClip animIdle;
	public AnimationClip animAttack;
	public AnimationClip animDie;
	public bool openOnEnable = false;
	public string strQuestion = "This is an enemy?  What do you want to do?";
	
	public QuestionAnswer answer1;
	public QuestionAnswer answer2;
	public QuestionAnswer answer3;
	public QuestionAnswer answer4;
	/// <summary>
	/// True from opening the dialogue until the cooldown after an answer ends; it only gates the
	/// trigger path, not openOnEnable.
	/// </summary>
	bool isPlayingMultiChoice = false;
	
	public float timeBetweenShowingChoices = 5f;
	void Awake() {
		// Switches to the idle clip only when some animation is already playing at wake time.
		if (animIdle !=null && animation.isPlaying) {
			animation.Stop();
			animation.Play(animIdle.name);
		}
	}
	
	void OnEnable() {
		if (openOnEnable) {
			DoTheWork();
		}
	}
	
	void DoTheWork() {
		SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.PageTurn.ToString()));
		isPlayingMultiChoice = true;
		SetDialogueText();
		// Player control stays off until one of the answer handlers restores it.
		GM.GetPlayerController().isControllable = false;
		GM.GetSystemHandler().dlgMultiChoice.SetActive(true);
		GM.GetSystemHandler().fireAnswer1 += GetAnswer1;
		GM.GetSystemHandler().fireAnswer2 += GetAnswer2;
		GM.GetSystemHandler().fireAnswer3 += GetAnswer3;
		GM.GetSystemHandler().fireAnswer4 += GetAnswer4;
	}
	void SetDialogueText() {
		// An empty string leaves the label's current text, which may still hold text from a
		// previous dialogue.
		if (strQuestion != string.Empty) {
			GM.GetSystemHandler().lblQuestion.text = Localization.Get(strQuestion, gameObject.name);
		}
		if (answer1.strChoice != string.Empty) {
			GM.GetSystemHandler().lblOption1.text = Localization.Get(answer1.strChoice, gameObject.name);
		}
		if (answer2.strChoice != string.Empty) {
			GM.GetSystemHandler().lblOption2.text = Localization.Get(answer2.strChoice, gameObject.name);
		}
		if (answer3.strChoice != string.Empty) {
			GM.GetSystemHandler().lblOption3.text = Localization.Get(answer3.strChoice, gameObject.name);
		}
		if (answer4.strChoice != string.Empty) {
			GM.GetSystemHandler().lblOption4.text = Localization.Get(answer4.strChoice, gameObject.name);
		}
	}
	void OnTriggerEnter(Collider other) {
		// Blocks reopening while the dialogue is open or during the cooldown.
		if (!isPlayingMultiChoice) {
			if (other.gameObject.tag == "Player") {
				DoTheWork();
			}
		}
	}
	
	/// <summary>
	/// Called by whichever answer fires, so choosing one option detaches all four handlers
	/// together.
	/// </summary>
	void UnSubscribeAnswerEvents() {
		GM.GetSystemHandler().fireAnswer1 -= GetAnswer1;
		GM.GetSystemHandler().fireAnswer2 -= GetAnswer2;
		GM.GetSystemHandler().fireAnswer3 -= GetAnswer3;
		GM.GetSystemHandler().fireAnswer4 -= GetAnswer4;
		// isPlayingMultiChoice clears only after timeBetweenShowingChoices seconds, 5 by default.
		StartCoroutine(WaitBeforePlayingMultiChoiceAgain());
	}
	
	/// <summary>
	/// The coroutine belongs to this component, so destroying it or deactivating its object before
	/// the wait ends leaves isPlayingMultiChoice true.
	/// </summary>
	IEnumerator WaitBeforePlayingMultiChoiceAgain() {
		yield return new WaitForSeconds(timeBetweenShowingChoices);
		isPlayingMultiChoice = false;
	}
	
	/// <summary>
	/// Applies option 1: the enable list first, then the disable list, so an object in both ends
	/// inactive.
	/// </summary>
	public void GetAnswer1(object sender, System.EventArgs e) {
		SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.MultiChoiceSelection.ToString()));
		GM.GetSystemHandler().dlgMultiChoice.SetActive(false);
		UnSubscribeAnswerEvents();
		GM.GetPlayerController().isControllable = true;
		// The key is rechecked for each object, and when it is missing the no-key lists are
		// applied once per entry in resultEnable. With an empty resultEnable nothing happens at
		// all, not even the no-key fallback.
		foreach (GameObject enableObj in answer1.resultEnable){
			if (answer1.requireKeyEnable) {
				if (GM.GetKeyManager().HasKey(answer1.keyIdEnable)) {
					// Null entries in any of the lists are skipped.
					if (enableObj) {
						enableObj.SetActive(true);
					}
				} else {
					foreach (GameObject enableObjNoKey in answer1.resultEnableHasNoKey_Enable) {
						if (enableObjNoKey) {
							enableObjNoKey.SetActive(true);
						}
					}
					foreach (GameObject disableObjNoKey in answer1.resultEnableHasNoKey_Disable) {
						if (disableObjNoKey) {
							disableObjNoKey.SetActive(false);
						}
					}
				}
			} else {
				if (enableObj) {
					enableObj.SetActive(true);
				}
			}
		}
		// Mirrors the enable loop using requireKeyDisable, keyIdDisable and the
		// resultDisableHasNoKey lists.
		foreach (GameObject disableObj in answer1.resultDisable){
			if (answer1.requireKeyDisable) {
				if (GM.GetKeyManager().HasKey(answer1.keyIdDisable)) {
					if (disableObj) {
						disableObj.SetActive(false);
					}
				} else {
					foreach (GameObject enableObjNoKey in answer1.resultDisableHasNoKey_Enable) {
						if (enableObjNoKey) {
							enableObjNoKey.SetActive(true);
						}
					}
					foreach (GameObject disableObjNoKey in answer1.resultDisableHasNoKey_Disable) {
						if (disableObjNoKey) {
							disableObjNoKey.SetActive(false);
						}
					}
				}
			} else {
				if (disableObj) {
					disableObj.SetActive(false);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Same as GetAnswer1 for option 2, except that the subscriptions are dropped before the
	/// dialogue is hidden.
	/// </summary>
	public void GetAnswer2(object sender, System.EventArgs e) {
		SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.MultiChoiceSelection.ToString()));
		UnSubscribeAnswerEvents();
		GM.GetSystemHandler().dlgMultiChoice.SetActive(false);
		GM.GetPlayerController().isControllable = true;
		
		// As in GetAnswer1, an empty resultEnable skips the key check and its fallback lists
		// entirely.
		foreach (GameObject enableObj in answer2.resultEnable){
			if (answer2.requireKeyEnable) {
				if (GM.GetKeyManager().HasKey(answer2.keyIdEnable)) {
					if (enableObj) {
						enableObj.SetActive(true);
					}
				} else {
					foreach (GameObject enableObjNoKey in answer2.resultEnableHasNoKey_Enable) {
						if (enableObjNoKey) {
							enableObjNoKey.SetActive(true);
						}
					}
					foreach (GameObject disableObjNoKey in answer2.resultEnableHasNoKey_Disable) {
						if (disableObjNoKey) {
							disableObjNoKey.SetActive(false);
						}
					}
				}
			} else {
				if (enableObj) {
					enableObj.SetActive(true);
				}
			}
		}
		foreach (GameObject disableObj in answer2.resultDisable){
			if (answer2.requireKeyDisable) {
				if (GM.GetKeyManager().HasKey(answer2.keyIdDisable)) {
					if (disableObj) {
						disableObj.SetActive(false);
					}
				} else {
					foreach (GameObject enableObjNoKey in answer2.resultDisableHasNoKey_Enable) {
						if (enableObjNoKey) {
							enableObjNoKey.SetActive(true);
						}
					}
					foreach (GameObject disableObjNoKey in answer2.resultDisableHasNoKey_Disable) {
						if (disableObjNoKey) {
							disableObjNoKey.SetActive(false);
						}
					}
				}
			} else {
				if (disableObj) {
					disableObj.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Same steps as GetAnswer2, applied to answer3.
	/// </summary>
	public void GetAnswer3(object sender, System.EventArgs e) {
		SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.MultiChoiceSelection.ToString()));
		UnSubscribeAnswerEvents();
		GM.GetSystemHandler().dlgMultiChoice.SetActive(false);
		GM.GetPlayerController().isControllable = true;
		
		foreach (GameObject enableObj in answer3.resultEnable){
			if (answer3.requireKeyEnable) {
				if (GM.GetKeyManager().HasKey(answer3.keyIdEnable)) {
					if (enableObj) {
						enableObj.SetActive(true);
					}
				} else {
					foreach (GameObject enableObjNoKey in answer3.resultEnableHasNoKey_Enable) {
						if (enableObjNoKey) {
							enableObjNoKey.SetActive(true);
						}
					}
					foreach (GameObject disableObjNoKey in answer3.resultEnableHasNoKey_Disable) {
						if (disableObjNoKey) {
							disableObjNoKey.SetActive(false);
						}
					}
				}
			} else {
				if (enableObj) {
					enableObj.SetActive(true);
				}
			}
		}
		foreach (GameObject disableObj in answer3.resultDisable){
			if (answer3.requireKeyDisable) {
				if (GM.GetKeyManager().HasKey(answer3.keyIdDisable)) {
					if (disableObj) {
						disableObj.SetActive(false);
					}
				} else {
					foreach (GameObject enableObjNoKey in answer3.resultDisableHasNoKey_Enable) {
						if (enableObjNoKey) {
							enableObjNoKey.SetActive(true);
						}
					}
					foreach (GameObject disableObjNoKey in answer3.resultDisableHasNoKey_Disable) {
						if (disableObjNoKey) {
							disableObjNoKey.SetActive(false);
						}
					}
				}
			} else {
				if (disableObj) {
					disableObj.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Same steps as GetAnswer2, applied to answer4.
	/// </summary>
	public void GetAnswer4(object sender, System.EventArgs e) {
		SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.MultiChoiceSelection.ToString()));
		UnSubscribeAnswerEvents();
		GM.GetSystemHandler().dlgMultiChoice.SetActive(false);
		GM.GetPlayerController().isControllable = true;
		
		foreach (GameObject enableObj in answer4.resultEnable){
			if (answer4.requireKeyEnable) {
				if (GM.GetKeyManager().HasKey(answer4.keyIdEnable)) {
					if (enableObj) {
						enableObj.SetActive(true);
					}
				} else {
					foreach (GameObject enableObjNoKey in answer4.resultEnableHasNoKey_Enable) {
						if (enableObjNoKey) {
							enableObjNoKey.SetActive(true);
						}
					}
					foreach (GameObject disableObjNoKey in answer4.resultEnableHasNoKey_Disable) {
						if (disableObjNoKey) {
							disableObjNoKey.SetActive(false);
						}
					}
				}
			} else {
				if (enableObj) {
					enableObj.SetActive(true);
				}
			}
		}
		foreach (GameObject disableObj in answer4.resultDisable){
			if (answer4.requireKeyDisable) {
				if (GM.GetKeyManager().HasKey(answer4.keyIdDisable)) {
					if (disableObj) {
						disableObj.SetActive(false);
					}
				} else {
					foreach (GameObject enableObjNoKey in answer4.resultDisableHasNoKey_Enable) {
						if (enableObjNoKey) {
							enableObjNoKey.SetActive(true);
						}
					}
					foreach (GameObject disableObjNoKey in answer4.resultDisableHasNoKey_Disable) {
						if (disableObjNoKey) {
							disableObjNoKey.SetActive(false);
						}
					}
				}
			} else {
				if (disableObj) {
					disableObj.SetActive(false);
				}
			}
		}
	}
}
