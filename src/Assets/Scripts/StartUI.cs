/*
 * Start-menu handlers: loads the local config on Awake, switches the welcome, score and exit
 * panels, and on play stops the menu music, waits 0.2 seconds, then loads scene 1.
 */
using UnityEngine;
using System.Collections;

public class StartUI : MonoBehaviour {

	public GameObject welcomePanel;
	public GameObject exitPanel;
	public GameObject scorePanel;
	
	
	void Awake() {
		GameConfig.getLocalConfig();
	}

	void onRankBackClick(){
		welcomePanel.SetActiveRecursively(true);	
		scorePanel.SetActiveRecursively(false);
	}
	
	void onScoreClick(){
		welcomePanel.SetActiveRecursively(false);	
		scorePanel.SetActiveRecursively(true);
		
	}

	/// <summary>
	/// Runs as a coroutine, so the scene loads 0.2 seconds after the music stops.
	/// </summary>
	IEnumerator onPlayClick(){
		Main_music.instance_m.MainBg_sound_STOP();
		print("GO 2");
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel(1);
	}
	
	void showConfirmExit(){
		exitPanel.SetActiveRecursively(true);
	}
	
	void OnShowGift(){
		Debug.Log("GIFT");
	}
	
	
	void onExitClick(){
		Main_music.instance_m.MainBg_sound_STOP();
		Application.Quit();
	}
	
	void onCancelBtnClick(){
		exitPanel.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Quits like onExitClick but does not stop the music first.
	/// </summary>
	void onRateBtnClick(){
		Application.Quit();	
	}
	
	void onMoreGameClick(){
	}
	
	void onGetFreeBtnClick(){
	}
	
}
