/*
 * Holds the button-tap audio source and publishes itself as the instance on Awake.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour {

	public static SoundFxManager instance;

	public AudioSource buttonTapSound;

	void Awake () {
		instance = this;
	}
}
