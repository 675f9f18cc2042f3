/*
 * Shows or hides all mesh renderers found under the listed objects, which are gathered once in
 * Awake. It keeps the LODInitializer's currentGroupers list in step: TurnOn adds this grouper once
 * and TurnOff removes it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LODGrouper : MonoBehaviour {
	
	public GameObject[] objs;
	public bool turnOn;
	public bool turnOff;
	List<MeshRenderer> mrs = new List<MeshRenderer>();
	
	void Awake() {
		foreach (GameObject go in objs) {
			if (go) {
				MeshRenderer[] childMrs = go.GetComponentsInChildren<MeshRenderer>();
				foreach(MeshRenderer mr in childMrs) {
					mrs.Add(mr);
				}
				if (go.GetComponent<MeshRenderer>() != null) {
					mrs.Add(go.GetComponent<MeshRenderer>());
				}
			}
		}

	}
	public void TurnOn() {
		foreach (MeshRenderer mr in mrs) {
			if (mr){
				mr.enabled = true;
			}
		}
		if (!GM.GetLODInitializer().currentGroupers.Contains(this)) {
			GM.GetLODInitializer().currentGroupers.Add(this);
		}
	}
	public void TurnOff() {
		foreach (MeshRenderer mr in mrs) {
			if ( mr) {
				mr.enabled = false;
			}
		}
		// Removing every copy is what lets LODInitializer's loop, which calls TurnOff until the
		// list is empty, finish.
		while (GM.GetLODInitializer().currentGroupers.Contains(this)) {
			GM.GetLODInitializer().currentGroupers.Remove(this);
		}
	}
}
