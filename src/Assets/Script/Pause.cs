/*
 * Freezes play for a short window after the player loses a life, then puts things back and
 * resumes. Begin is static and is called at the moment of a crash: it clears speed and power-up
 * state on Player, blocks input through Controller, puts every Coin-tagged Move to sleep and
 * records startTime. The Update of a Pause instance in the scene watches that time and calls End,
 * which repositions player and police, resets enemies and wakes coins. When no life is left, End
 * also shows game over and submits the score.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	public static float startTime;
	public static bool isEnabled = false;

	void Update () {
		// Begin zeroes Player.time_pause, so with that value End runs 2 seconds after Begin.
		if (isEnabled && Time.time >= startTime + 2.0 - Player.time_pause) {
			End();
		}
	}

	public static void Begin() {
		SoundsManager.instance.AccSounds_STOP ();
		if (Player.life <= 0) {
			Debug.Log ("Gameover!!!!!!!!!!!!!");
			SoundsManager.instance.Destory_sound ();
		}
		Pause.isEnabled = true;
		Pause.startTime = Time.time;
		Controller.isControlAble = false;
		// Player.Update clears invincible once Time.time passes colliderTime + 2, so the
		// post-crash invincibility is counted from the start of this pause.
		Player.colliderTime = Pause.startTime;
		Player.invincible = true;
		Player.ratio = 0.0f;
		Player.powerup_megnet = false;
		Player.powerup_invincible = false;
		Player.powerup_invisible = false;
		Player.powerupTime = Time.time;
		Player.powerupTime_xitie = 0.0f;
		Player.powerupTime_jiasu = 0.0f;
		Player.powerupTime_yinshen = 0.0f;
		Player.time_pause_start = 0.0f;
		Player.time_pause = 0.0f;
		//pause coin
		GameObject[] coins = GameObject.FindGameObjectsWithTag ("Coin");
		foreach (GameObject coin in coins) {
			coin.GetComponent<Move> ().isSleep = true;
		}
		Player.isSleep = true;
	}

	void End() {
		Pause.isEnabled = false;
		Player.getSelectedCar ().renderer.material.shader = Shader.Find ("Unlit/Texture");
		// Only x is reset, to 1.0; the player keeps its current height and distance along the
		// road.
		GameObject.Find ("Player").transform.position = new Vector3 (1.0f, GameObject.Find ("Player").transform.position.y, GameObject.Find ("Player").transform.position.z);
		// The police car goes 100 units behind the player on z, at height 3.
		GameObject.Find ("Police").transform.position = new Vector3 (GameObject.Find ("Player").transform.position.x, 3.0f , GameObject.Find ("Player").transform.position.z - 100);
		EnemyManager.reset ();
		//unpause coin
		GameObject[] coins = GameObject.FindGameObjectsWithTag ("Coin");
		foreach (GameObject coin in coins) {
			coin.GetComponent<Move> ().isSleep = false;
		}
		// The game-over UI waits until the pause window ends, even though the crash sound already
		// played in Begin.
		if (Player.life <= 0) {
			Debug.Log ("Gameover");
			MainGameUI.instance.gameOver();
			GameConfig.checkTop((int)Player.getCurScore());
		}
	}
}
