/*
 * Places a pickup 1000 units ahead of the player in one of three lanes. Once the pickup falls 100
 * units behind the player, it is destroyed, ItemManager.ItemId is cleared and Player.powerupTime
 * is backdated by 10 seconds.
 */
using UnityEngine;

public class PowerupMove : MonoBehaviour {
	
	
	public int[] powerUpPosX = new int[]{-25, 1, 28 };

	private Transform _transform;
	// Use this for initialization
	void Awake () {
		_transform = transform;
	}
	
	void Start () {
		this.transform.position = getPosition ();
	}
	
	void Update () {
		if (Player.gameState == Constant.State_Normal) {
			if (_transform.position.z <= GameObject.Find ("Player").transform.position.z - 100.0f) {
				ItemManager.ItemId = 0;
				Player.powerupTime = Time.time - 10;
				Destroy (this.gameObject);
			}
		}
	}

	private Vector3 getPosition() {
		// Random.Range with int bounds excludes the upper one, so the index is 0, 1 or 2, matching
		// the three entries of powerUpPosX.
		return new Vector3( powerUpPosX[Random.Range(0, 3)], 5.0f, GameObject.Find ("Player").transform.position.z + 1000.0f);
	}
}
