/*
 * Plays and stops the object's AudioSource, applying the shared static volume on each play.
 */
using UnityEngine;

public class MSound : MonoBehaviour {
	public static float volume = 1f;

	public void play () {
		AudioSource source = GetComponent<AudioSource>();
		source.volume = volume;
		source.Play();
	}

	public void stop () {
		GetComponent<AudioSource>().Stop();
	}
}
