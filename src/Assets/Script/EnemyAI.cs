/*
 * Steers an AI car sideways toward the player while it is between 0 and 300 units ahead. Its AI1
 * and AI2 children blink on a 20-frame cycle.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {
		
		public GameObject player;
		//所在车道
		public float targetPos;
		
		public int ID;
		
		public bool isAI;
		
		//flag
		private int flash = 0;
		private GameObject _gameObject;
		// Use this for initialization
		void Start () {
				player = GameObject.Find("Player");
				flash = 0;
				_gameObject = gameObject;
		}
		
		// Update is called once per frame
		void Update () {
			
		if(!isAI)
			return;
		
		flash++;
		// Children are hidden for frames 0–4 of every 20-frame cycle.
		_gameObject.transform.FindChild("AI1").transform.gameObject.active = ((5<=flash % 20));
		
		_gameObject.transform.FindChild("AI2").transform.gameObject.active = ((5<=flash % 20));
		
		
		var _busPlayerZ =  gameObject.transform.position.z - player.transform.position.z;
		
		//进入车道侦查范围开始进行AI计算
		if(_busPlayerZ < 300 && _busPlayerZ > 0)
		{
			
			
			if(_gameObject.GetComponent<Move>().isSleep)
				return;
			// Closes 1% of the x gap to the player each frame, scaled by the time ratio; skipped
			// while Move.isSleep is set.
			var setX = transform.position.x + (player.transform.position.x - _gameObject.transform.position.x) * 0.01f * Player.getTimeRatio();
			transform.position = new Vector3(setX,transform.position.y,transform.position.z); 
		}
	}  
}
