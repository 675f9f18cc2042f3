/*
 * Each enable closes every listed gate and plays a close sound. After timeToWait seconds it opens
 * gates as one configuration lists them and plays an open sound. Configurations are used in turn,
 * one per enable.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GateSingle_Position{
	public GateSingle_Status.ANIMSTATUS animStatus = GateSingle_Status.ANIMSTATUS.CLOSED;
	public GateSingle_Status gate;
}
[System.Serializable]
public class GateSingle_Config{
	public GateSingle_Position[] gatePositions;
}

public class GateSingle_AnimSelector : MonoBehaviour
{
	/// <summary>
	/// Index into gateConfigs for the next opening; it persists across enables.
	/// </summary>
	private int currentGateConfig = 0;
	public GateSingle_Status[] gates;
	public GateSingle_Config[] gateConfigs;
	public float timeToWait = 2.0f;
	public float minPitch = 0.7f;
	public float maxPitch = 1.1f;
	
	private void OnEnable(){
		foreach(GateSingle_Status gate in gates){
			gate.CloseGate();
		}
		SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.GateClose.ToString()), false, 0, 
			SoundManager.GetVolumeSFX(), Random.Range(minPitch, maxPitch));
		StartCoroutine(OpenGates());
	}
	
	private IEnumerator OpenGates(){
		yield return new WaitForSeconds(timeToWait);

		// A CLOSED entry matches no case and leaves that gate as CloseGate left it.
		foreach(GateSingle_Position gatePos in gateConfigs[currentGateConfig].gatePositions){
			switch(gatePos.animStatus){
			case GateSingle_Status.ANIMSTATUS.LEFT_DOWN_OPEN:
				gatePos.gate.OpenLeftDown();
				break;
			case GateSingle_Status.ANIMSTATUS.LEFT_UP_OPEN:
				gatePos.gate.OpenLeftUp();
				break;
			case GateSingle_Status.ANIMSTATUS.RIGHT_DOWN_OPEN:
				gatePos.gate.OpenRightDown();
				break;
			case GateSingle_Status.ANIMSTATUS.RIGHT_UP_OPEN:
				gatePos.gate.OpenRightUp();
				break;
			}
		}

		// Wraps after the last configuration: with three configs, successive enables use 0, 1, 2,
		// 0.
		if(currentGateConfig >= gateConfigs.Length - 1){
			currentGateConfig = 0;
		}else{
			currentGateConfig++;
		}
		SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.GateOpen.ToString()), false, 0, 
			SoundManager.GetVolumeSFX(), Random.Range(minPitch, maxPitch));
	}
}
