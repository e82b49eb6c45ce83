/*
 * Moves objects along z each LateUpdate relative to the player, only while
 * Controller.isControlAble and normal game state hold. "RailL" matches its target's z, and other
 * untagged followers stay 60 units behind theirs. A "Police" object chases the player once the
 * player passes z = 500, unless an invisibility or invincibility power-up is active.
 */
using UnityEngine;

public class ObjectFllow : MonoBehaviour {

	public GameObject target;
	private Transform _transform;
	
	public float speed = 90;
	private GameObject _player;
	
	void Awake()
	{
		_transform = gameObject.transform;
		_player = GameObject.Find("Player");
	}
	// Use this for initialization
	void Start () {
		
		_transform.position = new Vector3(_transform.position.x,_transform.position.y, _player.transform.position.z - 200);
	}

	void LateUpdate ()
	{
		if(Controller.isControlAble&&Player.gameState == Constant.State_Normal)
		{
			if(_transform.name != "RailL")
			{
				if (_transform.tag == "Police") 
				{
					if (_player.transform.position.z > 500) 
					{
						if (Player.powerup_invisible) {
							return;
						}
						if (Player.powerup_invincible) {
							return;
						}
						// A police car more than 300 units behind is snapped to 200 behind the
						// player.
						if (_transform.position.z < _player.transform.position.z - 300) {
							_transform.position = new Vector3 (_transform.position.x, _transform.position.y, _player.transform.position.z - 200);
						}	
                        // Per-frame advance compared with the player's PLAYER_SPEED*0.03*ratio: at
                        // ratio 1 police move 0.033*1.02 ≈ 0.0337 and gain ground; above ratio
                        // 1.005 they move a flat 0.025 and fall behind, e.g. at ratio 2 the player
                        // moves 0.06.
                        if (Player.getRatio() < 0.8f) {
                            var posZ = (_transform.position.z + Constant.PLAYER_SPEED * 1.25f * 0.02f * Player.getRatio() * Player.getTimeRatio());
                        
                            _transform.position = new Vector3(_transform.position.x, _transform.position.y, posZ);
                        }else if(Player.getRatio() + 0.01f > 1.015f){
                            var posZ = (_transform.position.z + Constant.PLAYER_SPEED * 1.25f * 0.02f * Player.getTimeRatio());
                        
                            _transform.position = new Vector3(_transform.position.x, _transform.position.y, posZ);
                        } else {
                            var posZ = (_transform.position.z + Constant.PLAYER_SPEED * 1.65f*0.02f*(Player.getRatio()+0.02f)*Player.getTimeRatio());
                        
                            _transform.position = new Vector3(_transform.position.x, _transform.position.y, posZ);
                        }
                            
					    // Closes 5% of the x gap to the player each frame.
					    var posX = (_transform.position.x + (_player.transform.position.x - _transform.position.x) * 0.05f);
					        
					    _transform.position = new Vector3(posX, _transform.position.y,_transform.position.z); 

						// The siren plays while the police car is less than 70 units behind the
						// player.
						if (_transform.position.z + 70 >_player.transform.position.z) {
							//警笛声音
							SoundsManager.instance.PoliceSounds ();
						} else {
							SoundsManager.instance.PoliceSounds_STOP ();
						}
					}
				}else{
					_transform.position = new Vector3(_transform.position.x,_transform.position.y,target.transform.position.z - 60);
				}
			}else{
				_transform.position = new Vector3(_transform.position.x,_transform.position.y,target.transform.position.z);
			}
		}
		
		
	}
}
