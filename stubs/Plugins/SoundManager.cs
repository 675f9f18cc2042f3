// Stand-in for the sound manager plug-in: plays effects through one lasting audio source; groups give placeholder clips.
using UnityEngine;

public enum SoundDuckingSetting {DoNotDuck}

public static class SoundManager {
	public delegate void SongCallBack();
	public static float volumeSFX = 1f;
	static AudioSource source;

	public static float GetVolumeSFX() {
		return volumeSFX;
	}

	public static AudioClip LoadFromGroup(string group) {
		return new AudioClip {name = group};
	}

	public static AudioSource PlaySFX(AudioClip clip) {
		return PlaySFX(clip, false, 0f, volumeSFX);
	}

	public static AudioSource PlaySFX(AudioClip clip, bool looping, float delay, float volume) {
		return PlaySFX(clip, looping, delay, volume, 1f);
	}

	public static AudioSource PlaySFX(AudioClip clip, bool looping, float delay, float volume, float pitch) {
		return PlaySFX(clip, looping, delay, volume, pitch, Vector3.zero, null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
	}

	public static AudioSource PlaySFX(AudioClip clip, bool looping, float delay, float volume, float pitch, Vector3 location, SongCallBack runOnEndFunction, SoundDuckingSetting duckingSetting, float duckVolume, float duckPitch) {
		if (!clip) {
			return null;
		}
		if (!source) {
			GameObject go = new GameObject("SoundManager");
			Object.DontDestroyOnLoad(go);
			source = go.AddComponent<AudioSource>();
		}
		source.volume = volume;
		source.pitch = pitch;
		source.loop = looping;
		source.PlayOneShot(clip);
		return source;
	}
}
