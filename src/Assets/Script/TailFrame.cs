/*
 * Shows this renderer only while Player.powerup_invincible is on, stepping the main texture's x
 * offset through totalFrams equal slices at up to 60 steps per second. With 4 frames the offsets
 * cycle 0, 0.25, 0.5, 0.75. At most one step happens per Update and leftover time is dropped, so a
 * low frame rate slows the cycle.
 */
using UnityEngine;

public class TailFrame : MonoBehaviour {

	private int nowFram;
	private float time = 0;
	private float fps = 60.0f;
	public int totalFrams = 4;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Player.powerup_invincible) {
			this.gameObject.renderer.enabled = true;
			time += Time.deltaTime;
			if (time >= 1.0f/fps){
				this.gameObject.renderer.material.SetTextureOffset("_MainTex",new Vector2(1.0f/totalFrams*this.nowFram,0));
				this.nowFram++;
				this.time =0;
				if (this.nowFram >= totalFrams){
					this.nowFram=0;
				}
			} //end time
		} else {
			this.gameObject.renderer.enabled = false;
		}
	}
}
