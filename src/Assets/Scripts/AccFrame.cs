/*
 * Plays a horizontal sprite-sheet animation on this object's renderer while the player's
 * acceleration state is on and the invincibility powerup is off, and hides the renderer otherwise.
 */
using UnityEngine;

public class AccFrame : MonoBehaviour {
	
	private int nowFram;
	private float time;
	private float fps=60;
	public  int totalFrams=4;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Player.getAccState()&&!Player.powerup_invincible){
			gameObject.renderer.enabled=true;
			time+=Time.deltaTime;
			
			if(time>=1/fps){
				
				// Shows the current frame before advancing; with totalFrams 4, frame 2 uses offset
				// 0.5.
				gameObject.renderer.material.SetTextureOffset("_MainTex",new Vector2(1.0f/totalFrams*nowFram,0));
				
				nowFram++;
				time=0;
				if(nowFram>=totalFrams)
				{
					nowFram=0;	
				}
			}	
		}else{
			gameObject.renderer.enabled=false;
			
		}
	}
}
