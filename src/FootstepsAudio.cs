using UnityEngine;

/// <summary>Plays a footstep every nextFootTime seconds while the player moves horizontally.</summary>
public class FootstepsAudio : MonoBehaviour {
	public float nextFootTime = 0.5f;
	public float nextFootTimeDefault = 0.5f;
	public float nextFootTimeMin = 0.2f;
	public AudioClip footstep;
	Vector3 lastPosition;
	float nextStepTime;

	void Start() {
		lastPosition = transform.position;
	}

	void Update() {
		Vector3 moved = transform.position - lastPosition;
		lastPosition = transform.position;
		moved.y = 0f;
		if (moved != Vector3.zero && Time.time >= nextStepTime) {
			SoundManager.PlaySFX(footstep);
			nextStepTime = Time.time + nextFootTime;
		}
	}
}
