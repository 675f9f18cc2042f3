/*
 * Drives one gate through its legacy Animation. Each open method checks its permission flag, sets
 * the gate's local position and rotation, records the direction in animStatus and plays that
 * direction's open clip. CloseGate reads animStatus to pick the matching close clip, and
 * RandomlyOpen picks one of the four open methods.
 */
using UnityEngine;

public class GateSingle_Status : MonoBehaviour
{
	/// <summary>
	/// Records which open clip last ran, so CloseGate knows which close clip to play.
	/// </summary>
	public enum ANIMSTATUS{CLOSED = 0, LEFT_DOWN_OPEN = 1, LEFT_UP_OPEN = 2, RIGHT_DOWN_OPEN = 3, RIGHT_UP_OPEN = 4}
	
	public bool isOpen = false;
	public bool canDo_LeftDownOpen = false;
	public bool canDo_LeftUpOpen = false;
	public bool canDo_RightDownOpen = false;
	public bool canDo_RightUpOpen = false;
	public GameObject gate;
	public ANIMSTATUS animStatus;
	
	public AnimationClip animLeftDownClose;
	public AnimationClip animLeftDownOpen;
	public AnimationClip animLeftUpClose;
	public AnimationClip animLeftUpOpen;
	public AnimationClip animRightDownClose;
	public AnimationClip animRightDownOpen;
	public AnimationClip animRightUpClose;
	public AnimationClip animRightUpOpen;
	
	public void CloseGate(){
		switch(animStatus){
			case ANIMSTATUS.LEFT_DOWN_OPEN:
				// Clips are played by name on the legacy Animation component, so each assigned
				// clip must also be registered there.
				animation.Play(animLeftDownClose.name);
				break;
			case ANIMSTATUS.LEFT_UP_OPEN:
				animation.Play(animLeftUpClose.name);
				break;
			case ANIMSTATUS.RIGHT_DOWN_OPEN:
				animation.Play(animRightDownClose.name);
				break;
			case ANIMSTATUS.RIGHT_UP_OPEN:
				animation.Play(animRightUpClose.name);
				break;
		}
		isOpen = false;
	}
	
	public void OpenLeftDown(){
		// With the flag off the call does nothing: no transform change, status update or clip.
		if(canDo_LeftDownOpen){
			gate.transform.localPosition = new Vector3(0.57f, gate.transform.localPosition.y, gate.transform.localPosition.z);
			gate.transform.localEulerAngles = new Vector3(270, 0, 0);
			animStatus = ANIMSTATUS.LEFT_DOWN_OPEN;
			animation.Play(animLeftDownOpen.name);
		}
	}
	
	public void OpenLeftUp(){
		if(canDo_LeftUpOpen){
			gate.transform.localPosition = new Vector3(0.57f, gate.transform.localPosition.y, gate.transform.localPosition.z);
			gate.transform.localEulerAngles = new Vector3(270, 0, 0);
			animStatus = ANIMSTATUS.LEFT_UP_OPEN;
			animation.Play(animLeftUpOpen.name);
		}
	}
	
	public void OpenRightDown(){
		if(canDo_RightDownOpen){
			// Right openings use local x -4.5 and y rotation -180 instead of the left side's 0.57
			// and 0.
			gate.transform.localPosition = new Vector3(-4.5f, gate.transform.localPosition.y, gate.transform.localPosition.z);
			gate.transform.localEulerAngles = new Vector3(270, -180, 0);
			animStatus = ANIMSTATUS.RIGHT_DOWN_OPEN;
			animation.Play(animRightDownOpen.name);
		}
	}
	
	public void OpenRightUp(){
		if(canDo_RightUpOpen){
			gate.transform.localPosition = new Vector3(-4.5f, gate.transform.localPosition.y, gate.transform.localPosition.z);
			gate.transform.localEulerAngles = new Vector3(270, -180, 0);
			animStatus = ANIMSTATUS.RIGHT_UP_OPEN;
			animation.Play(animRightUpOpen.name);
		}
	}
	
	public void RandomlyOpen(){
		// Integer Random.Range excludes its upper bound, so selector is 0 to 3; a picked direction
		// whose flag is off leaves the gate untouched.
		int selector = Random.Range(0, 4);
		switch(selector){
			case 0:
				OpenLeftDown();
				break;
			case 1:
				OpenLeftUp();
				break;
			case 2:
				OpenRightDown();
				break;
			case 3:
				OpenRightUp();
				break;
		}
	}
}
