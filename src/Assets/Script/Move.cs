/*
 * Moves enemies forward along z and recycles objects that fall more than 200 units behind the
 * player. It does this only while the game state is normal.
 */
using UnityEngine;


public class Move : MonoBehaviour
{
	
	private Transform _transform;
	
	public float speed = 90;
	
	public bool isSleep = false;
	
	private GameObject _player;
	
	public bool isEnermy = true;
	
	void Awake()
	{
		_transform = transform;
	}
	// Use this for initialization
	void Start ()
    {
		_player = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Player.gameState == Constant.State_Normal) 
		{
			// EnemyManager re-rolls enemies that fall behind. The coin with id 5 resets the coins
			// and skips movement for this frame.
			if (_transform.position.z < _player.transform.position.z - 200) {
				//敌方
				if (isEnermy)
					EnemyManager.ResetEnemy (gameObject);
				else if (_transform.tag == "Coin"&&_transform.GetComponent<CoinTrigger>().id == 5) {
				
					//金币重设
					CoinInit.resetPosition();
				
					return;
				
				}
			} 
			
			//非isSleep
			if (!isSleep && _transform.tag == "Enemy") {
			
				// The factor is 0.85 or 0.9 depending on enemy ID, and any other ID keeps 0 and
				// does not move. With speed 90 and factor 0.9 the step is 90 × 0.04 × 0.9 = 3.24
				// units per frame.
				float setSpeed = 0;
			
				if (_transform.GetComponent<EnemyAI>().ID == 0) {
					setSpeed = 0.85f;
				}
			
				if (_transform.GetComponent<EnemyAI>().ID == 1) {
					setSpeed = 0.85f;
				}
			
				if (_transform.GetComponent<EnemyAI>().ID == 2) {
					setSpeed = 0.9f;
				}
			
				if (_transform.GetComponent<EnemyAI>().ID == 3) {
					setSpeed = 0.85f;
				}
			
				if (_transform.GetComponent<EnemyAI>().ID == 4) {
					setSpeed = 0.9f;
				}
			
				if (_transform.GetComponent<EnemyAI>().ID == 5) {
					setSpeed = 0.9f;
				}
			
				var targetPosZ = (_transform.position.z + speed * 0.04f * setSpeed);
				
				_transform.position = new Vector3(_transform.position.x, _transform.position.y, targetPosZ);
			}
		}
	}   
     
}
