/*
 * While play is normal and not asleep, watches the player's z: once the player is more than 200
 * units past this piece, it asks RoadManager to move the rearmost piece to the front.
 */
using UnityEngine;

public class SmoothMove : MonoBehaviour {
	public int index;
	public int type = 1; // 1, 2, 3, 4
	private GameObject _player;

	private Transform _transform;


	void Awake () {
		_transform = transform;
		_player = GameObject.Find ("Player");
	}

	// Update is called once per frame
	void Update () {	
	
		if (Player.gameState == Constant.State_Normal && !Player.isSleep) {
			if (_player) {
				if (_player.transform.position.z - _transform.position.z > 200) {
					RoadManager _roadManager = GameObject.Find("RoadManager").GetComponent<RoadManager>();
					// Cycles type to the next group number in 1 to 4: type 3 gives 4, and type 4
					// gives 1.
					int id = (type + 1) % 4;
					if (id == 0) {
						id = 4;
					}
					// This fires every frame the gap exceeds 200. Each call moves whichever piece
					// is first in roadArr, so the calls repeat until this piece itself is moved
					// ahead.
					_roadManager.updateRoad(type, index);
				}

			}

		}
	}
}
