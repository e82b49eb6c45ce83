/*
 * Controls game-scene audio through the static instance that Awake sets. Each play method returns
 * at once when the shared isSoundPlay switch is off. Every play method except getCoinSounds also
 * skips a clip that is already playing, so repeated calls don't restart it. Each stop method stops
 * its clip only if it is playing, and All_Stop calls five of them.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour {

	public AudioSource police;//警车响声
	public AudioSource getCoin;//金币碰撞声	
	public AudioSource Acc;//加速声
	public AudioSource  Stop;//停止运动声（如车碰撞墙壁）
	public AudioSource Ready_321;//开局ready 321GO 
	public AudioSource Run;//小车跑步声
	public AudioSource Destory_music;//被警车撞倒，Game over

	public static SoundsManager instance;
/// <summary>
/// Static, so SelectedMusic reads the same switch.
/// </summary>
public static bool	isSoundPlay = true;

	void Awake () {
		// If more than one SoundsManager wakes, the last Awake wins.
		SoundsManager.instance=this;
	}


	/// <summary>
	/// getCoin has no stop method and is not stopped here.
	/// </summary>
	public void All_Stop()
	{
		PoliceSounds_STOP ();
		AccSounds_STOP ();
		Ready_321_Sound_STOP ();
		Run_Sound_STOP ();
		Destory_sound_STOP ();
	}

	public void PoliceSounds(){
		if (!isSoundPlay) {
			return;
		}
		if (police.isPlaying) {
			return;
		}
		police.volume = 1;
		police.Play ();

	}

	public void PoliceSounds_STOP(){
		if (police.isPlaying) {
			police.Stop();	
		}
	}

	/// <summary>
	/// Play restarts the clip on every call, so quick successive pickups cut each other off.
	/// </summary>
	public void getCoinSounds(){
		if (!isSoundPlay) {
			return;
		}
		getCoin.volume=1;
		getCoin.Play();
	}

	public void AccSounds(){
		if (!isSoundPlay) {
			return;
		}

		if (Acc.isPlaying) {
			return;
		}
		// Acc and Run play at half volume; the other clips play at full volume.
		Acc.volume=0.5f;
		Acc.Play ();
	}

	public void AccSounds_STOP(){
		if (Acc.isPlaying) {
			Acc.Stop();	
		}
	}

	public void Ready_321_Sound(){
		if (!isSoundPlay) {
			return;
		}
		if(Ready_321.isPlaying){
			return;
		}
		Ready_321.volume=1;
		Ready_321.Play();
	}
	public void Ready_321_Sound_STOP(){
		if(Ready_321.isPlaying){
			Ready_321.Stop();
		}
	}

	public void Run_Sound(){
		if (!isSoundPlay) {
			return;
		}
		if(Run.isPlaying){
			return;
		}
		Run.volume = 0.5f;
		Run.Play();
	}
	public void Run_Sound_STOP(){
		if (Run.isPlaying) {
			Run.Stop();
		}
	}

	public void Destory_sound(){
		if (!isSoundPlay) {
			return;
		}
		if(Destory_music.isPlaying){
			return;
		}
		Destory_music.volume = 1;
		Destory_music.Play();
	}
	public void Destory_sound_STOP(){
		if (Destory_music.isPlaying) {
			Destory_music.Stop();
		}
	}
}
