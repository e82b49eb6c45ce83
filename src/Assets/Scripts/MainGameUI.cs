/*
 * Drives the in-game HUD and the pause, rank, game-over and ready panels by reading and writing
 * the static Player state. gameStart runs a 4-second countdown before switching to the normal
 * state. Update then refreshes the speed bars, life, score, time and coins each frame and calls
 * showIcon for the three powerup icons. Pausing records Player.time_pause_start. Resuming adds the
 * paused span to each active powerup's start time, so powerup timers skip the pause.
 */
using UnityEngine;
using System.Collections;

public class MainGameUI : MonoBehaviour {
	
	public GameObject mainGamePanel;
	public GameObject pausePanel;
	public GameObject rankListPanel;
	public GameObject gameOverPanel;
	public GameObject readyPanel;
	
	public UIFilledSprite left_Fill;
	public UIFilledSprite right_Fill;
	public UIFilledSprite life_Fill;
	
	public UILabel score_label;
	public UILabel time_label;
	public UILabel coin_label;
	public UILabel speed_label;
	
	public GameObject hurtScreen;
	
	public GameObject itemIcon1;
	public GameObject itemIcon2;
	public GameObject itemIcon3;
	
	public GameObject touchTips;
	
	private string str_time=string.Empty;
	
	private bool isTips=false;
	
	public static MainGameUI instance;
	
	void Awake() {
		instance=this;
	}
// Use this for initialization
	void Start () {
		// Each life point is worth 0.333 of the bar. Update later fills the bar by Player.life.
		life_Fill.fillAmount=(3-Player.life)*0.333f;
		itemIcon1.SetActiveRecursively(false);
		itemIcon2.SetActiveRecursively(false);
		itemIcon3.SetActiveRecursively(false);
		
		pausePanel.SetActiveRecursively(false);
		rankListPanel.SetActiveRecursively(false);
		gameOverPanel.SetActiveRecursively(false);
		readyPanel.SetActiveRecursively(false);
		touchTips.SetActiveRecursively(false);
		
		hurtScreen.SetActiveRecursively(false);
	}
	
	void onRateClick(){
	}
	
	void onMoreClick(){
	}
	
	void onSelectClick(){
		Player.time_pause=0;
		Player.savePlayerCoin();
		// Coins are saved before scene 1 loads. onMainClick does the same before loading scene 0.
		Application.LoadLevel(1);
	}
	
	void onMainClick(){
		Player.time_pause=0;
		Player.savePlayerCoin();
		Application.LoadLevel(0);
	}
	
	void OnGetGift(){
		Debug.Log("GET GIFT");
	}
	
	void onResumeClick(){
		Player.gameState=Constant.State_Normal;
	
		gameResume();
	}
	
	
	void onRankBackClick(){
		// Restores whichever panel the rank list replaced, chosen by the current game state.
		if(Player.gameState==Constant.State_Pause){
			pausePanel.SetActiveRecursively(true);	
		}else if(Player.gameState==Constant.State_Gameover){
			gameOverPanel.SetActiveRecursively(true);
		}
		rankListPanel.SetActiveRecursively(false);
	}
	
	void onScoreClick(){
		
		rankListPanel.SetActiveRecursively(true);
		if(Player.gameState==Constant.State_Pause){
			pausePanel.SetActiveRecursively(false);	
		}else if(Player.gameState==Constant.State_Gameover){
			gameOverPanel.SetActiveRecursively(false);
		}
		
	}
	
	void onPauseClick(){
		// Pausing is refused once life is gone.
		if(Player.life <= 0){
			return;	
		}
		
		Player.gameState=Constant.State_Pause;
		gamePause();
	}
	
	void onSoundClick(){
		SoundsManager.isSoundPlay=SoundsManager.isSoundPlay==true?false:true;
		//soundButton
		if(SoundsManager.isSoundPlay){
			GameObject.Find("Music_Button").transform.FindChild("Background").gameObject.active=true;
			GameObject.Find("Music_Button").transform.FindChild("SlicedSprite").gameObject.active=false;
		}
		else if(!SoundsManager.isSoundPlay){
			GameObject.Find("Music_Button").transform.FindChild("SlicedSprite").gameObject.active=true;
			GameObject.Find("Music_Button").transform.FindChild("Background").gameObject.active=false;
		}
		// All sounds are stopped on every toggle, in either direction.
		SoundsManager.instance.All_Stop();
	}
	
	void gamePause(){		
		pausePanel.SetActiveRecursively(true);	
		
		Player.time_pause=0;
		Player.time_pause_start=Time.time;
	}
	
	void gameResume(){
		pausePanel.SetActiveRecursively(false);
		
		// Shifting each active powerup's start by the paused span keeps showIcon from counting the
		// pause. For example, a 5-second pause moves a start of 20 to 25.
		Player.time_pause=Time.time-Player.time_pause_start;
		if(Player.powerup_invisible){
			Player.powerupTime_yinshen+=Player.time_pause;	
		}
		if(Player.powerup_megnet){
			Player.powerupTime_xitie+=Player.time_pause;	
		}
		if(Player.powerup_invincible){
			Player.powerupTime_jiasu+=Player.time_pause;	
		}
	}
	
	void onAgainClick(){
		Player.resetGame();
		gameOverPanel.SetActiveRecursively(false);
		
		left_Fill.fillAmount=0;
		right_Fill.fillAmount=0;
		life_Fill.fillAmount=0;
		
		score_label.text = string.Empty;
		time_label.text = string.Empty;
		coin_label.text = string.Empty;
		speed_label.text = string.Empty;
		
	}
	
	void Update () {
		if(Player.gameState==Constant.State_Normal&&!Player.isSleep)
		{
			showTime();
			
			if(Input.touchCount>0)
			isTips=true;
			touchTips.SetActiveRecursively(!isTips);
			
			// The ratio times 100, jittered by up to ±1 unless invincible, feeds both the bars and
			// the speed text. A ratio of 1.6 gives rat 160 and a half-filled bar at 160/320.
			float rat=Player.getRatio()*100+(Player.invincible==true?0:Random.Range(-1f,1f));
			float ratx=rat/320;
			
			left_Fill.fillAmount=ratx;
			right_Fill.fillAmount=ratx;
			life_Fill.fillAmount=Player.life*0.333f;
			
			score_label.text = Player.getCurScore()+"";
			time_label.text = str_time;
			coin_label.text = "x"+Player.coins;
			
			speed_label.text = Mathf.Round(rat)+"";
		
		}
		
		if(Player.gameState==Constant.State_Pause){
			// While paused, time_pause grows each frame so showIcon can subtract it. gameResume
			// then overwrites it with the measured span.
			Player.time_pause+=Time.deltaTime;
		}
		
		showIcon();
		
		
	}
	
	public void onEscClick(){
		if(Player.gameState==Constant.State_Pause){
			onResumeClick();
		}else if(Player.gameState==Constant.State_Normal){
			onPauseClick();
		}
	
	}
	
	public IEnumerator gameStart(){
		SoundsManager.instance.Ready_321_Sound();
		readyPanel.SetActiveRecursively(true);
		readyPanel.transform.localPosition =new Vector3(0,0,0);
		// Holds the ready panel for 4 seconds, alongside the countdown sound, before play begins
		// and Player.gameTime is stamped.
		yield return new WaitForSeconds(4f);
		mainGamePanel.SetActiveRecursively(true);
		
		itemIcon1.SetActiveRecursively(false);
		itemIcon2.SetActiveRecursively(false);
		itemIcon3.SetActiveRecursively(false);
		touchTips.SetActiveRecursively(false);
		
		hurtScreen.SetActiveRecursively(false);
		
		readyPanel.SetActiveRecursively(false);
		Player.gameTime=Time.time;
		Player.gameState=Constant.State_Normal;
		
	}
	
	public void gameOver(){
		Player.gameState=Constant.State_Gameover;
		gameOverPanel.SetActiveRecursively(true);		
	}
	
	public void showIcon(){
		float time_yinshen=0;
		float time_xitie=0;
		float time_jiasu=0;
		
		// In states other than pause and normal the elapsed times stay 0, so the checks below hide
		// each icon and clear its start time.
		if(Player.gameState==Constant.State_Pause){
			time_yinshen=Time.time-Player.powerupTime_yinshen-Player.time_pause;
			time_xitie=Time.time-Player.powerupTime_xitie-Player.time_pause;
			time_jiasu=Time.time-Player.powerupTime_jiasu-Player.time_pause;
		}		
		if(Player.gameState==Constant.State_Normal){
			time_yinshen=Time.time-Player.powerupTime_yinshen;
			time_xitie=Time.time-Player.powerupTime_xitie;
			time_jiasu=Time.time-Player.powerupTime_jiasu;
		}
		
		// A start time of 0 means the powerup is inactive. The icon shows during (0,11), [12,13]
		// and (14,15] seconds and hides in the gaps, so it blinks before going off at 15, when the
		// start time is cleared.
		if(Player.powerupTime_yinshen!=0){
			if(time_yinshen>0&&time_yinshen<=15){
					
				if((time_yinshen > 14 && time_yinshen <=15 )||(time_yinshen >= 12 && time_yinshen <= 13 )||(time_yinshen >= 0 && time_yinshen <11)){					
					itemIcon1.SetActiveRecursively(true);
				}else{
					itemIcon1.SetActiveRecursively(false);
				}
				
			}else{
				itemIcon1.SetActiveRecursively(false);
				Player.powerupTime_yinshen=0;
			}
		}
		
		
		if(Player.powerupTime_xitie!=0){
			if(time_xitie>0&&time_xitie<=15){
				if((time_xitie > 14 && time_xitie <=15 )||(time_xitie >= 12 && time_xitie <= 13 )||(time_xitie >= 0 && time_xitie <11)){
					itemIcon2.SetActiveRecursively(true);
				}else{
					itemIcon2.SetActiveRecursively(false);
				}
				
			}else{
				itemIcon2.SetActiveRecursively(false);
				Player.powerupTime_xitie=0;
			}
		}
		
		if(Player.powerupTime_jiasu!=0){
			if(time_jiasu>0&&time_jiasu<=15){
				if((time_jiasu > 14 && time_jiasu <=15 )||(time_jiasu >= 12 && time_jiasu <= 13 )||(time_jiasu >= 0 && time_jiasu <11)){
					itemIcon3.SetActiveRecursively(true);
				}else{
					itemIcon3.SetActiveRecursively(false);
				}
				
			}else{
				itemIcon3.SetActiveRecursively(false);
				Player.powerupTime_jiasu=0;
			}
		}
	}
	
	public void showTime(){
		// Player.time is truncated to whole seconds and padded to HH:MM:SS, so 3725 gives
		// 01:02:05.
		int seconds=(int) Player.time;
		
		string hh=string.Empty;
		string mm=string.Empty;
		string ss=string.Empty;
		
		if(seconds/3600<10)
		hh="0"+seconds/3600;
		else
		hh=string.Empty+seconds/3600;
		
		if(seconds/60%60<10)
		mm="0"+seconds/60%60;
		else
		mm=string.Empty+seconds/60%60;
		
		if(seconds%60<10)
		ss="0"+seconds%60;
		else
		ss=string.Empty+seconds%60;
		
		str_time=hh+":"+mm+":"+ss;
		
	}
}
