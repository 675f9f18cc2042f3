/*
 * Forwards EasyTouch pinch gestures to mcScroll, calling Pinch(true) on a pinch out and
 * Pinch(false) on a pinch in. The handlers are added on enable and removed on disable and destroy;
 * the other gesture methods are empty and are never subscribed here.
 */
using UnityEngine;

public class MCEasyTouchRotatePinch : MonoBehaviour {

	public MCScroll mcScroll;
	
	public GameObject rotationPoint;
	public float twistSpeed = 1.5f;

	void OnEnable() {
		EasyTouch.On_PinchIn += new EasyTouch.PinchInHandler(On_PinchIn);
		EasyTouch.On_PinchOut += new EasyTouch.PinchOutHandler(On_PinchOut);
	}

	void OnDisable(){
		UnsubscribeEvent();
	}
	
	void OnDestroy(){
		UnsubscribeEvent();
	}
	
	void UnsubscribeEvent(){
		// A new delegate for the same method compares equal, so this removes the handlers added in
		// OnEnable.
		EasyTouch.On_PinchIn -= new EasyTouch.PinchInHandler(On_PinchIn);
		EasyTouch.On_PinchOut -= new EasyTouch.PinchOutHandler(On_PinchOut);
	}
	
	void On_Cancel2Fingers(Gesture gesture) {
	}
	void On_DragStart(Gesture gesture) {
	}
	void On_Drag(Gesture gesture) {
	}
	void On_TouchStart2Fingers(Gesture gesture) {
	}
	void On_TouchDown2Fingers(Gesture gesture) {
	}

	void On_PinchIn( Gesture gesture){
		mcScroll.Pinch(false);	
	}
	
	void On_PinchOut( Gesture gesture){
		mcScroll.Pinch(true);	
	}
	
	void On_Twist( Gesture gesture){
	}
}
