using UnityEngine;

/// <summary>The camera rig, with the main camera as its child: it follows the player.</summary>
public class MasterCamera : MonoBehaviour {
	public GameObject player;
	public string playerPrefabName;

	void LateUpdate() {
		if (player) {
			transform.position = player.transform.position;
		}
	}
}
