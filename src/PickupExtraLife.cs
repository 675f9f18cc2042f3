/*
 * When a collider tagged Player enters the trigger, adds one extra life, releases this pickup back
 * to the extra-life pool, plays a sound from the chosen audio group and shows a localized loot
 * message for 5 seconds.
 */
using UnityEngine;

public class PickupExtraLife : MonoBehaviour
{
	public Utils.AUDIO_GROUPS audioGroup;

	public float minPitchSounds = 1f;

	public float maxPitchSounds = 1.05f;

	public float minVolume = 0.6f;

	public float maxVolume = 1f;

	public string extraLifeMessage = "FoundExtraLife";

	private void CollectExtraLife()
	{
		Utils.AddExtraLifeSingle();
		GM.GetPoolingHandler().GetPooledList(PoolingHandler.GONAME.EXTRALIFE).ReleaseElement(base.gameObject, true);
		// Volume is a random value between minVolume and maxVolume scaled by the global SFX
		// volume; pitch is random between its own bounds.
		SoundManager.PlaySFX(SoundManager.LoadFromGroup(this.audioGroup.ToString()), false, 0f, Random.Range(this.minVolume, this.maxVolume) * SoundManager.GetVolumeSFX(), Random.Range(this.minPitchSounds, this.maxPitchSounds), Vector3.zero, null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
		GM.GetDisplayMessageToUser().DisplayMessage(Localization.Get(this.extraLifeMessage, base.gameObject.name), Utils.MESSAGESTYLE.LOOT, 5f);
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			this.CollectExtraLife();
		}
	}
}
