// Stand-in for the EasyTouch virtual joystick: a press caught in its round zone gives an axis until let go.
using UnityEngine;

public class EasyJoystick : MonoBehaviour {
	public delegate void JoystickMoveHandler(MovingJoystick move);
	public static event JoystickMoveHandler On_JoystickMove;
	public Vector2 zoneCenter;
	public float zoneRadius = 100f;
	bool held;

	static EasyJoystick() {
		EngineHost.WorldReset += () => On_JoystickMove = null;
	}

	void Update() {
		Vector2 press;
		if (Input.touchCount > 0) {
			press = Input.GetTouch(0).position;
		} else if (Input.GetMouseButton(0)) {
			press = Input.mousePosition;
		} else {
			// Let go, the stick springs back to the centre once.
			if (held) {
				held = false;
				Move(new Vector2(0f, 0f));
			}
			return;
		}
		Vector2 axis = (press - zoneCenter) / zoneRadius;
		float length = axis.magnitude;
		if (!held && length > 1f) {
			return;
		}
		held = true;
		Move(length > 1f ? axis / length : axis);
	}

	void Move(Vector2 axis) {
		On_JoystickMove?.Invoke(new MovingJoystick {joystickAxis = axis});
	}
}

public class MovingJoystick {
	public Vector2 joystickAxis;
}
