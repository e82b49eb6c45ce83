/*
 * While the megnet power-up is on, pulls this object sideways toward the player, halving the x gap
 * each frame once it is between 0 and 100 units ahead on z. For example, x 28 against a player at
 * 1 becomes 14.5, then 7.75.
 */
using UnityEngine;

public class PowerupMegnet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Player.powerup_megnet) {
			GameObject player = GameObject.Find(Constant.Player);
			float deltaZ = this.gameObject.transform.position.z - player.transform.position.z;
			if (deltaZ < 100.0f && deltaZ > 0.0f) {
				float _x = this.gameObject.transform.position.x - ((this.gameObject.transform.position.x - player.transform.position.x) * 0.5f);
				this.gameObject.transform.position = new Vector3( _x, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
			}
		}
	}
}
