/*
 * Runs the car selection screen by stepping CarShower's carousel. changeSelect then redraws the
 * stat bars, coin count, price, and the buy, play, name and lock widgets for the car at
 * CarShower.selectedIndex. Buying deducts the price from the saved coins before unlocking the car.
 */
using UnityEngine;
using System.Collections;

public class SelectCarUI : MonoBehaviour {
	 
	 public UISlicedSprite ACC_label;
	 public UISlicedSprite SPD_label;
	 public UISlicedSprite LIFE_label;
	 public UISlicedSprite CTRL_label;
	 
	 public UILabel CoinNum_label;
	 public UILabel Price_label;
	 
	 public GameObject[] locks;
	 public GameObject[] names;
	 
	public GameObject Buy_Button,Play_Button;
	
	public static SelectCarUI instance;
	
	void Awake(){
		instance=this;
	}
	
	void Start () {
		SelectedMusic.instance_s.SeleBg_sound();		
		
		// Resets the carousel to the first car each time the screen opens.
		CarShower.selectedIndex=1;
		CarShower.instance.tweenCar();
		changeSelect();
	}
	
	void onNextClick(){
		CarShower.instance.nextCar();
		changeSelect();
	}
	
	void onPrevClick(){
		CarShower.instance.prevCar();
		changeSelect();
	}
	
	void onBuyClick(){
		if(checkCoins()){	
			
			GameConfig.unlockCar();
		}else{
			Debug.Log("BuyCar_falt");
		}
	}
	
	
	
	IEnumerator onBackClick(){
		SelectedMusic.instance_s.SeleBg_sound_STOP();
		// Waits 0.2 seconds after stopping the music before loading scene 0. onPlayClick does the
		// same before loading scene 2.
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel(0);	
	}
	
	IEnumerator onPlayClick(){
		SelectedMusic.instance_s.SeleBg_sound_STOP();
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel(2);
	}
	
	private bool checkCoins(){
		// carData is indexed with selectedIndex as it is, starting at 1. Coins are written back
		// only when the price is covered.
		CarModel carData=AssetsManager.carData[CarShower.selectedIndex];
		if(carData==null){
			return false;
		}
		
		int money=PlayerPrefs.GetInt("coins");
		
		print("coins:"+money+"carData.price:"+carData.price);
		
		if(money>=int.Parse(carData.price)){
			money-=int.Parse(carData.price);
			PlayerPrefs.SetInt("coins",money);
			return true;
		}
		
		return false;
	}
	
	
	
	public void changeSelect(){
		
		if(AssetsManager.carData==null){
			return;	
		}
		
		CarModel carData=AssetsManager.carData[CarShower.selectedIndex];
		
		if(carData==null){
			return;
		}
		
		Debug.Log("carData="+carData.ToString());
		
		// Each stat bar is 45 units wide per point, so an aSpeed of 3 gives 135.
		ACC_label.transform.localScale=new Vector3(int.Parse(carData.aSpeed)*45,25,1);
		SPD_label.transform.localScale=new Vector3(int.Parse(carData.maxSpeed)*45,25,1);
		LIFE_label.transform.localScale=new Vector3(int.Parse(carData.life)*45,25,1);
		CTRL_label.transform.localScale=new Vector3(int.Parse(carData.control)*45,25,1);
		
		CoinNum_label.text = PlayerPrefs.GetInt("coins")+string.Empty;
		Price_label.text = (AssetsManager.carIsUnlocked(CarShower.selectedIndex) == true) ? "OWNED" :  string.Empty+carData.price;

		
		// Only cars 1 to 3 have name and lock widgets, stored at index i-1. The selected car shows
		// its name, and its lock if it is locked; the other cars hide both.
		for(int i=1;i<=3;i++){
			if(i==CarShower.selectedIndex){
				Play_Button.SetActiveRecursively(AssetsManager.carIsUnlocked(i));
				Buy_Button.SetActiveRecursively (!AssetsManager.carIsUnlocked(i));
				names[i-1].SetActiveRecursively(true);
				locks[i-1].SetActiveRecursively(!AssetsManager.carIsUnlocked(i));
			}else{
				names[i-1].SetActiveRecursively(false);
				locks[i-1].SetActiveRecursively(false);
			}
			
		}
		
		changeTips();
	}
	
	
	private void changeTips(){
		
	}
	
}
