using UnityEngine;

/// <summary>Pauses and resumes game time.</summary>
public class PauseHandler : MonoBehaviour {
	bool isPaused;

	public bool IsGamePaused() {
		return isPaused;
	}

	public void PauseGame(bool pause) {
		isPaused = pause;
		Time.timeScale = pause ? 0f : 1f;
	}
}
