using UnityEngine;

public class AudioPlayer : MonoBehaviour {
	public AudioClip[] clips;

	// Plays its own clip of that name, only while sound is on (audioLis 1).
	public void playSound(string name){
		if(PlayerPrefs.GetInt("audioLis")!=1){
			return;
		}
		foreach(AudioClip clip in clips){
			if(clip.name==name){
				audio.clip=clip;
				audio.Play();
			}
		}
	}
}
