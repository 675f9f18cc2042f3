// Stand-in for the camera fade plug-in: a full-screen colour overlay whose alpha fades in or out over time.
using UnityEngine;

public class CameraFade : MonoBehaviour {
	public Color currentColour;
	bool fadeIn;
	float startTime;
	float duration;

	public static void StartAlphaFade(Color colour, bool isFadeIn, float fadeDuration, float fadeDelay) {
		CameraFade fade = Object.FindObjectOfType<CameraFade>();
		if (!fade) {
			fade = new GameObject("CameraFade").AddComponent<CameraFade>();
		}
		fade.fadeIn = isFadeIn;
		fade.startTime = Time.time + fadeDelay;
		fade.duration = fadeDuration;
		fade.currentColour = new Color(colour.r, colour.g, colour.b, isFadeIn ? 1f : 0f);
	}

	void Update() {
		float elapsed = Time.time - startTime;
		float done = elapsed >= duration ? 1f : Mathf.Clamp(elapsed / duration, 0f, 1f);
		currentColour.a = fadeIn ? 1f - done : done;
	}
}
