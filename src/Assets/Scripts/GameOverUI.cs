/*
 * Each time the game-over panel is enabled, copies the score, high score, distance, time and coins
 * from Player into its labels.
 */
using UnityEngine;

public class GameOverUI : MonoBehaviour {
	public UILabel score_label;
	public UILabel hScore_label;
	public UILabel dis_label;
	public UILabel time_label;
	public UILabel coin_label;
	
	void OnEnable(){
		score_label.text = Player.getCurScore()+"";
		hScore_label.text =  Player.getHighScore()+"";
		dis_label.text =  Player.distance+"";
		// The time is rounded to a whole number before display.
		time_label.text = Mathf.Round(Player.time)+"";
		coin_label.text = Player.coins+"";
	}
}
