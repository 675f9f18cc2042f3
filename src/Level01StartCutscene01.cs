/*
 * When the player enters, strips the ragdoll of its physics and fades the screen to black. Once
 * the fade ends, it swaps in the unarmored player model and fades back in.
 */
using UnityEngine;
using System.Collections;

public class Level01StartCutscene01 : MonoBehaviour {
	public AnimationClip standUp;
	public GameObject player;
	public GameObject playerRagdoll;
	public Animation _ragDollAnimation;
	public float fadeTime = 1f;

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			// Removing this trigger collider makes the cutscene run only once.
			Destroy(collider);
			Destroy(playerRagdoll.rigidbody);
			CharacterJoint[] cJoints = playerRagdoll.GetComponentsInChildren<CharacterJoint>();
			foreach(CharacterJoint cJoint in cJoints) {
				Destroy(cJoint);
			}
			Rigidbody[] rBodies = playerRagdoll.GetComponentsInChildren<Rigidbody>();
			foreach(Rigidbody rBody in rBodies) {
				Destroy(rBody);
			}
			// The third argument reads fadeTime before the fourth adds one to it. With the default
			// of 1, the fade takes 1, the field becomes 2, and both coroutines wait 2 seconds.
			CameraFade.StartAlphaFade(Color.black, false, fadeTime, fadeTime+=1f);
			StartCoroutine(WaitToEnablePlayer(fadeTime));
			StartCoroutine(DoFadeIn(fadeTime));

		}
	}
	IEnumerator WaitToEnablePlayer(float timeToFade) {
		yield return new WaitForSeconds(timeToFade);
		ChangeMainCharacter cmc = gameObject.AddComponent<ChangeMainCharacter>();
		cmc.DoChangeNow(PlayerModelNames.LurkUnarmored);
	}

	IEnumerator DoFadeIn(float timeToFade) {
		yield return new WaitForSeconds(timeToFade);
		Color fadeColour = Color.black;
		bool fadeIn = true;
		float fadeSpeed = 5f;
		CameraFade.StartAlphaFade(fadeColour, fadeIn, fadeSpeed, timeToFade+1f);
	}
}
