/*
 * Plays and stops a background clip through the static instance_s set in Awake. It honors the
 * shared SoundsManager.isSoundPlay switch and does not restart a clip that is already playing.
 */
using UnityEngine;

public class SelectedMusic : MonoBehaviour {

	public AudioSource Sele_bg;
	
	public static SelectedMusic instance_s;
	// Use this for initialization
	void Awake () {
		instance_s=this;
	}
	
	public void SeleBg_sound(){
		if (!SoundsManager.isSoundPlay) {
			return;
		}
		if (Sele_bg.isPlaying) {
			return;
		}
		Sele_bg.volume=1;
		Sele_bg.Play();
	}
	public void SeleBg_sound_STOP(){
		if( Sele_bg.isPlaying){
			Sele_bg.Stop();
		}
	}
}
