// Stand-in for the EasyTouch gesture component: reports two-finger pinches from the touch input.
using UnityEngine;

public class EasyTouch : MonoBehaviour {
	public delegate void PinchInHandler(Gesture gesture);
	public delegate void PinchOutHandler(Gesture gesture);
	public static event PinchInHandler On_PinchIn;
	public static event PinchOutHandler On_PinchOut;
	float lastDistance = -1f;

	static EasyTouch() {
		EngineHost.WorldReset += () => {
			On_PinchIn = null;
			On_PinchOut = null;
		};
	}

	void Update() {
		if (Input.touchCount != 2) {
			lastDistance = -1f;
			return;
		}
		float distance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
		if (lastDistance >= 0f && distance < lastDistance) {
			On_PinchIn?.Invoke(new Gesture());
		} else if (lastDistance >= 0f && distance > lastDistance) {
			On_PinchOut?.Invoke(new Gesture());
		}
		lastDistance = distance;
	}
}

public class Gesture {
}
