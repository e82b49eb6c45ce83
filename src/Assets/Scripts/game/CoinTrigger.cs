/*
 * Spins a coin each frame; when the player enters it during normal play, spawns a coin sprite,
 * moves the coin to the origin, plays the coin sound and adds one point.
 */
using UnityEngine;

public class CoinTrigger : MonoBehaviour {
	
	private Transform _transform;
	public GUITexture coinSprite;	
	public int id;
	
	void Awake(){
		_transform=gameObject.transform;
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag==Constant.Player&&Player.gameState==Constant.State_Normal){
		
			GUITexture coinSpr=(GUITexture)GameObject.Instantiate(coinSprite);
			// The copy keeps the prefab's inset y, width and height, and only x is set to -100.
			coinSpr.pixelInset=new Rect(-100,coinSpr.pixelInset.y,coinSpr.pixelInset.width,coinSpr.pixelInset.height);
		
			_transform.position=new Vector3(0,0,0);
			
			initPosition();
			SoundsManager.instance.getCoinSounds();
			Player.addScore(1);
			
		}
	}
	
	
	
	// Update is called once per frame
	void Update () {
		_transform.Rotate(0,0,1.5f);
	}
	
	void initPosition(){
		// Only the coin with id 5 triggers CoinInit.resetPosition, so the reset happens when that
		// coin is collected.
		if(id==5){
			CoinInit.resetPosition();
		}
	}
}
