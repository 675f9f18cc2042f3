using System;
using UnityEngine;

/// <summary>Holds the shared multiple-choice dialogue and raises an event for the answer button pressed.</summary>
public class SystemHandler : MonoBehaviour {
	public GameObject dlgMultiChoice;
	public UILabel lblQuestion, lblOption1, lblOption2, lblOption3, lblOption4;
	public event EventHandler fireAnswer1, fireAnswer2, fireAnswer3, fireAnswer4;

	public void Answer1() {
		fireAnswer1?.Invoke(this, EventArgs.Empty);
	}

	public void Answer2() {
		fireAnswer2?.Invoke(this, EventArgs.Empty);
	}

	public void Answer3() {
		fireAnswer3?.Invoke(this, EventArgs.Empty);
	}

	public void Answer4() {
		fireAnswer4?.Invoke(this, EventArgs.Empty);
	}
}
