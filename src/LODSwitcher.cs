/*
 * When the player enters the trigger, shows the lgToEnable groupers and then hides the lgToDisable
 * ones, so a grouper in both lists ends hidden.
 */
using UnityEngine;

public class LODSwitcher : MonoBehaviour {

	public LODGrouper[] lgToEnable;
	public LODGrouper[] lgToDisable;
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			DoTheWork();
		}
	}

	void DoTheWork() {
		foreach(LODGrouper lgGroup in lgToEnable) {
			lgGroup.TurnOn();
		}
		foreach(LODGrouper lgGroup in lgToDisable) {
			lgGroup.TurnOff();
		}
	}
}
