using UnityEngine;

/// <summary>
/// Joystick move; Local handle for moving joystick
/// </summary>

public class JoystickMove_Player : MonoBehaviour {
	
	public float axisX = 0;
	public float axisY = 0;
	public float angle;
	/* Attach all functions to the move event of joystick */
	void OnEnable(){
		// Subscribes on enable and unsubscribes on disable and destroy, so a disabled player gets
		// no joystick input.
		EasyJoystick.On_JoystickMove += On_JoystickMove;
	}
	
	void OnDisable(){
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
	}
	
	void OnDestroy(){
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
	}
	
	/* Move event */
  	void On_JoystickMove(MovingJoystick move){
		if(!GM.GetPauseHandler().IsGamePaused() && GM.GetSystemControlType() == Utils.SYSTEMCONTROLTYPE.TouchJoystick){
		    axisX = move.joystickAxis.x;
		    axisY = move.joystickAxis.y;
			// Axis values beyond 0.5 either way snap to 1 or -1, and smaller values pass through.
			// For example, 0.6 becomes 1 and 0.4 stays 0.4.
			if(axisX > 0.5f && axisX > 0.2f) {
				axisX = 1.0f;
			}
			if(axisX < -0.5f && axisX < 0.2f) {
				axisX = -1.0f;
			}
			if(axisY > 0.5f && axisY > 0.2f) {
				axisY = 1.0f;
			}
			if(axisY < -0.5f && axisY < 0.2f) {
				axisY = -1.0f;
			}
			GM.GetPlayerController().axisH = axisX;
			GM.GetPlayerController().axisV = axisY;
		}
	}
}
