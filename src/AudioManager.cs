using UnityEngine;

public class AudioManager : MonoBehaviour {
	public static AudioManager _instance;
	public AudioSource[] Sounds;
	void Awake()
	{
		_instance = this;
	}
	public void PlaySound(string name)
	{
		// Player asks for its sounds every frame, so a sound already playing is left as it is.
		foreach (AudioSource sound in Sounds) {
			if (sound.name == name && !sound.isPlaying) {
				sound.Play ();
			}
		}
	}
	public void StopSound(string name)
	{
		foreach (AudioSource sound in Sounds) {
			if (sound.name == name) {
				sound.Stop ();
			}
		}
	}
}
