/*
 * Plays a random attack clip with a random pitch and volume, gated by a percentage chance and
 * skipped while the game is paused.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class OrkAudioHandler : MonoBehaviour
{
	public AudioClip[] orkAttacks;

	public float[] pitches_low;

	public float[] pitches_high;

	public float[] volume;

	private int timesPlayed;

	public int chanceToPlay = 100;

	public void PlaySound_Orc()
	{
		// The integer Random.Range excludes 100, so chanceToPlay 100 always plays, 0 never does,
		// and 30 plays about three times in ten.
		if (!GM.GetPauseHandler().IsGamePaused() && Random.Range(0, 100) < this.chanceToPlay)
		{
			this.timesPlayed++;
			// The pitch and volume arrays are read with this clip index, so each must be at least
			// as long as orkAttacks.
			int clipIndex = Random.Range(0, this.orkAttacks.Length);
			float pitch = Random.Range(this.pitches_low[clipIndex], this.pitches_high[clipIndex]);
			// volume holds each clip's lower bound; the upper bound is always 1.
			float clipVolume = Random.Range(this.volume[clipIndex], 1f);
			this.audio.clip = this.orkAttacks[clipIndex];
			this.audio.pitch = pitch;
			this.audio.volume = clipVolume;
			this.audio.PlayOneShot(this.orkAttacks[clipIndex]);
		}
	}
}
