// Stand-in for MusicManager (it drives the audio device): remembers the clip playing and the volume.
using UnityEngine;

public class MusicManager : MonoBehaviour {
	public static AudioClip playing;
	public static float volume = 1f;

	public static void play(AudioClip clip) {
		playing = clip;
	}

	public static void play(AudioClip clip, float fadeIn, float fadeOut) {
		play(clip);
	}

	public static void stop() {
		playing = null;
	}

	public static void stop(float fadeOut) {
		stop();
	}

	public static void setVolume(float newVolume, float fadeTime) {
		volume = newVolume;
	}
}
