/*
 * Holds the main background track behind a static instance that is set in Start.
 */
using UnityEngine;

public class Main_music : MonoBehaviour {

	public AudioSource Main_bg;
	
	public static Main_music instance_m;
	
	// Use this for initialization
	void Start () {
		instance_m= this;
	}
	
	
	public void MainBg_sound()
	{
		// Plays at full volume only when sound is enabled and the track is not already playing.
		if (!SoundsManager.isSoundPlay)
		 	return;
		
		if (Main_bg.isPlaying)
			return;
		
		Main_bg.volume = 1f;
		Main_bg.Play ();
		
	}
	
	public void MainBg_sound_STOP()
	{
		if (Main_bg.isPlaying)
			Main_bg.Stop ();
	}
}
