/*
 * Holds the run's shared state as statics and advances it each frame: speed ratio, distance, score
 * parts, lives and timed power-ups. Start registers the instance and runs initPlayer, which
 * attaches the car chosen in CarShower and loads its stats from AssetsManager.carData. It then
 * calls resetGame, which repositions player, camera and police, zeroes the counters and resets
 * roads, enemies, coins and items. Update advances distance, ratio and the blink effects only
 * while gameState is State_Normal, but it checks power-up expiry every frame. Pause, Test and
 * SmoothMove read and write these statics directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player : MonoBehaviour
{
	public int CarNum = 6;
	public static int life = 3;
	public static float maxSpeed = 1;
	public static int aSpeed = 1;
	public static int control = 1;
	public static int coins = 0;

	public static int items = 0;
	
	public static float ratio = 0.1f;
	
	public static int gameState = Constant.State_Normal;
	public static bool isSleep = false;

	public static float gameTime = 0.0f;

	public static bool isAcc =false;
	
	private static GameObject selectedCar;
	private static bool isActive = true;

	public static CarModel carData;
	
	public static  float distance = 0;
	public static int curScore = 0;
	public static int highScore = 0;
	public static float time = 0.0f;
	
	public static bool GameOver = false;
	
	// Power states

	public static bool invincible = false;
	public static float colliderTime = 0.0f;
	
	/// <summary>
	/// Indexed by carData.maxSpeed parsed as an int, so that value must be 0 to 4; for example "2"
	/// gives a maxSpeed of 2.2.
	/// </summary>
	public static float[] speedArr = new float[]{1.0f, 1.6f, 2.2f, 2.8f, 3.4f};
	
	public static bool powerup_invincible = false;
	public static bool powerup_megnet = false;
	public static bool powerup_invisible = false;

	/// <summary>
	/// Mirrors powerup_invincible as last seen by getRatio; updateRateByTime uses it to pin ratio
	/// at 3.
	/// </summary>
	private static bool powerup_invincible_tag = false;
	
	public static float powerupTime = 0.0f;
	public static float powerupTime_xitie = 0.0f;
	public static float powerupTime_jiasu = 0.0f;
	public static float powerupTime_yinshen = 0.0f;


	public static float time_pause_start = 0.0f;
	/// <summary>
	/// Subtracted from elapsed times in Pause.Update, getTimeRatio and powerupControl; Pause.Begin
	/// and resetGame both zero it.
	/// </summary>
	public static float time_pause = 0.0f;


	/// <summary>
	/// Set only in Start, so getInstance returns null until then; resetGame depends on it.
	/// </summary>
	private static Player _instance = null;
	
	void Awake ()
	{
		gameState = Constant.State_Ready;
		GameConfig.getLocalConfig ();
	}
	
	void Start ()
	{
		Application.targetFrameRate = 60;
		GameOver = false;

		setInstance ();
		StartCoroutine ("initPlayer");
	}

	public void setInstance() {
		_instance = this;
	}
	
	public static Player getInstance() 
	{
		return _instance;
	}
	
	// init player
	public IEnumerator initPlayer ()
	{
		GameObject car = GameObject.Find ("car");
		// Car objects are named "Car" plus a 1-based index, which is the same scheme the loop
		// below uses to destroy the unselected cars up to CarNum.
		selectedCar = GameObject.Find ("Car" + CarShower.selectedIndex);
		selectedCar.transform.position = car.transform.position;
		selectedCar.transform.rotation = car.transform.rotation;
		selectedCar.transform.parent = transform;
		selectedCar.tag = Constant.Player;
		Destroy (GameObject.Find ("car"));
		
		// carData fields are strings parsed with int.Parse, so a non-numeric value throws here and
		// resetGame never runs.
		carData = AssetsManager.carData [CarShower.selectedIndex];
		
		maxSpeed = speedArr [int.Parse (carData.maxSpeed)];
		aSpeed = int.Parse (carData.aSpeed);
		control = int.Parse (carData.control);
		for (int i = 1; i <= CarNum; i ++) {
			if (i != CarShower.selectedIndex) {
				Destroy (GameObject.Find ("Car" + i));
			}
		}
		// waiting for init car finished
		yield return new WaitForSeconds (0.001f);
		resetGame ();
		//Game Start
	}

	public static void resetGame(){

		gameState = Constant.State_Ready;
		// Requires Start to have called setInstance first.
		GameObject player = Player.getInstance ().gameObject;
		Camera.mainCamera.transform.position = new Vector3 (Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y, -60.0f);
		player.transform.position = new Vector3(1.0f, 0.0f, - 75.0f);
		player.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
		// The player is placed at z -75 and iTween carries it to z 10 over 3 seconds as the
		// run-in.
		iTween.MoveTo (player, iTween.Hash("z", 10, "time", 3));
		
		GameObject.Find ("Police").transform.position = new Vector3(0, 3.0f , -150);
		
		// Banks coins from the previous run into PlayerPrefs and zeroes them, before the counters
		// below are reset.
		savePlayerCoin ();//通一保存游戏货币
		
		curScore = 0;
		distance = 0;
		time =0;
		life =int.Parse(carData.life);
		coins = 0;
		ItemManager.ItemId = 0;
		
		powerup_invincible = false;
		powerup_megnet = false;
		powerup_invisible = false;
		powerup_invincible_tag = false;
		// Pushed 10 seconds into the past, the same value PowerupMove sets when a pickup is
		// missed.
		powerupTime = Time.time - 10;
		powerupTime_xitie = 0;
		powerupTime_jiasu = 0;
		powerupTime_yinshen = 0;

		time_pause_start = 0;
		time_pause = 0;

		
		RoadManager roadManager = GameObject.Find ("RoadManager").GetComponent<RoadManager> ();

		roadManager.reset ();
		EnemyManager.reset ();
		CoinInit.resetPosition ();
		ItemManager.init ();

		MainGameUI.instance.StartCoroutine ("gameStart");
	}
	
	void Update ()
	{
		if (gameState == Constant.State_Normal) {

			updatePowerup();
			
			updateDistance();
			
			updateRateByTime();
			
			time += Time.deltaTime;

			//跌倒三次&&撞警车一次结束游戏
			if (life == 0) {
				GameOver = true;
			}

			// After collider 
			if (invincible && Time.time > colliderTime + 2) {
				invincible = false;
				isSleep = false;
			}
			if (invincible) {
				float t = Time.time; //当前时间
				bool visible = false;

				// Floor(t*80) counts 1/80-second steps and only every eighth step is visible, so
				// the car shows for 1/80 s out of each 1/10 s; for example t = 0.1 gives step 8,
				// which is visible.
				if ((Mathf.Floor (t*80)) % 8 == 0) {
					visible = true;
				}
				if(isActive) {
					this.GetComponentInChildren<MeshRenderer>().enabled = visible;
				}
			} else{
				if(isActive){
					this.GetComponentInChildren<MeshRenderer>().enabled = true;
				}
				
			}
		
		}
		powerupControl();
	}

	void updatePowerup() {
		if (powerup_invisible) {
			float t = Time.time; //当前时间
			bool visible = true;
			// Hides the car on one 1/20-second step out of every five, that is 0.05 s hidden per
			// 0.25 s.
			if ((Mathf.Floor (t*20)) % 5 == 0) {
				visible = false;
			}
			if(isActive) {
				this.GetComponentInChildren<MeshRenderer>().enabled = visible;
			}
		}
	}

	void updateDistance() {

		if (!isSleep && gameState == Constant.State_Normal) {
			// Because 100 * 0.01 is 1, this adds Round(getRatio()) each frame: a ratio of 1.0 adds
			// 1, a capped 2.2 adds 2, and a ratio below 0.5 adds nothing.
			distance = distance + Mathf.Round (100 * getRatio () * 0.01f);
		}
	}

	
	// add ratio between time
	void updateRateByTime() {
		if (ratio < 1) {
			// Closes 1% of the gap to 1 each frame; starting from the 0 that Pause.Begin sets, the
			// ratio reaches about 0.5 after 69 frames.
			ratio += (1-ratio) * 0.01f;
		}
		if (powerup_invincible_tag) {
			// A value of 3 is still capped to maxSpeed when read through getRatio.
			ratio = 3;
		}
	}
	
	public static void addScore(int _score)
	{
		coins += _score;
	}
	public static void addItem(int _item)
	{
		items += _item;

	}
	
	/// <summary>
	/// Returns ratio capped at maxSpeed, or maxSpeed outright while powerup_invincible is on. It
	/// also sets powerup_invincible_tag as a side effect, so the tag follows the power-up only when
	/// this method is called.
	/// </summary>
	public static float getRatio() {
		float ratio0 = ratio;
		if (powerup_invincible) {
			powerup_invincible_tag = true;
			ratio0 = maxSpeed;
		} else {
			powerup_invincible_tag = false;
		}
		if (ratio0 > Player.maxSpeed) {
			ratio0 = Player.maxSpeed;
		}
		return ratio0;
	}

	public static float getTimeRatio() {
		// Adds 0.02 per second of unpaused time since gameTime and clamps the result to 1..2: it
		// stays at 1 until 50 s and reaches 2 at 100 s.
		float ratio0 = 0.02f * (Time.time - gameTime - Player.time_pause);

		if (ratio0 < 1f) {
			ratio0 = 1f;
		}

		if (ratio0 > 2f) {
			ratio0 = 2f;
		}

		return ratio0;
	}

	public static float getCurScore(){
		return coins + distance + items;
	}

	public static bool getAccState() {
			if (gameState == Constant.State_Normal && isAcc && !invincible ) {
				return true;
			}
			return false;
	}

	public static void savePlayerCoin() {
		// GetInt returns 0 for a missing key, so the first save starts from zero.
		int _coins = PlayerPrefs.GetInt ("coins");
		PlayerPrefs.SetInt ("coins", _coins + coins);
		coins = 0;
	}

	public static int getHighScore() {
		// Takes the first entry of the list that GameConfig.checkTop returns when passed 0.
		List<int> top10 = GameConfig.checkTop (0);
		return top10 [0];
	}

	public static GameObject getSelectedCar() {
		return selectedCar;
	}

	public void powerupControl() {

		float calcTime = 0.0f;
		// While gameState is State_Pause, time_pause is taken off each power-up's elapsed time.
		if (gameState == Constant.State_Pause ) {
			calcTime = Player.time_pause;
		}
		else {
			calcTime = 0.0f;
		}

		// powerup invisible
		if (powerup_invisible && (Time.time - powerupTime_yinshen - calcTime) > 15.0f && powerupTime_yinshen != 0.0f) {
			powerup_invisible = false;
			// Ending invisibility also restores the car's plain texture shader.
			selectedCar.renderer.material.shader = Shader.Find ("Unlit/Texture");
		}
		// powerup megnet
		if (powerup_megnet && (Time.time - powerupTime_xitie - calcTime) > 15.0f && powerupTime_xitie != 0.0f) {
			powerup_megnet = false;
		}
		// powerup invincible
		if (powerup_invincible && (Time.time - powerupTime_jiasu - calcTime) > 15.0f && powerupTime_jiasu != 0.0f) {
			powerup_invincible = false;
		}
	}
	
}
