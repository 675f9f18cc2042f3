/*
 * Hides every configured grouper at Start; TurnOff hides whichever groupers are currently
 * registered as shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class LODInitializer : MonoBehaviour {
	
	public LODGrouper[] lodGroups;
	
	public List<LODGrouper> currentGroupers = new List<LODGrouper>();
	
	void Start() {
		foreach (LODGrouper lodg in lodGroups) {
			lodg.TurnOff();
		}
	}
	
	public void TurnOff() {
		DoTheWork();
	}

	void DoTheWork() {
		// The loop ends only because each grouper's TurnOff removes it from currentGroupers.
		while (currentGroupers.Count > 0) {
			currentGroupers[0].TurnOff();
		}
	}
}
