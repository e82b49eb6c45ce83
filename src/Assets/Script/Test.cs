/*
 * Handles triggers on objects the player can hit. A Police-tagged object takes a life, starts
 * Pause and spins the player. Any other object takes a life and plays a joint crash animation
 * unless some invincibility is on; under powerup_invincible it is knocked away instead. When two
 * Enemy-tagged objects touch, this one is put to sleep and sent back through
 * EnemyManager.ResetEnemy.
 */
using UnityEngine;
using System.Collections;

public class Test : MonoBehaviour
{


	public int BonusType = 1; // 1xitie 2jiasu 3yinshen

	public bool isBonus = false;
	private GameObject _gameObject;

	void Awake ()
	{
		this.collider.isTrigger = true;
		_gameObject = gameObject;
	}

	/// <summary>
	/// Declared as IEnumerator, Unity runs this trigger handler as a coroutine, which lets the
	/// police branch yield between animation steps.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider other)
	{

		if (other.gameObject.tag == "Player") {

			//碰撞警车
			if (_gameObject.tag == "Police") {
				print ("Player.life 1: " + Player.life);

				// 碰撞者是左边还是右边
				int flag = other.gameObject.transform.position.x > _gameObject.transform.position.x ? 1 : -1;
				//跌倒
				Player.life--;
				Pause.Begin();
				// 45 steps, i from 0 to 352, each at least 0.01 s apart, moving the player 0.1 on
				// x and 0.25 on z, about 4.5 and 11.25 in total.
				for (int i = 0; i < 360; i += 8) {
					yield return new WaitForSeconds (0.01f);
					other.gameObject.transform.rotation = Quaternion.AngleAxis ((i * flag), new Vector3 (0, 1, 0));
				
					float _x = other.gameObject.transform.position.x + 0.1f * flag;
					float _z = other.gameObject.transform.position.z + 0.25f;
				
					other.gameObject.transform.position = new Vector3 (_x, other.gameObject.transform.position.y, _z);
				}
				other.gameObject.transform.rotation = Quaternion.identity;
				yield break;
			}

			// 碰撞玩家
			if (!Player.invincible && !Player.powerup_invincible && !Player.powerup_invisible) {
				print ("Player.life 2: " + Player.life);
				Player.life--;
				Pause.Begin();
				StartCoroutine (CollideAnimation (other.gameObject, _gameObject));
				_gameObject.GetComponent<Move> ().isSleep = true;
			} else if(Player.powerup_invincible){
				StartCoroutine (collideAnimation (other.gameObject , _gameObject));
			}

		} else if (checkIsEnemy(other.gameObject)) {
		_gameObject.GetComponent<Move> ().isSleep = true;
		EnemyManager.ResetEnemy (_gameObject);
		}
	}

	private bool checkIsEnemy(GameObject other) {
		if (other.tag == "Enemy" && _gameObject.tag == "Enemy") {
			return true;
		} else {
			return false;
		}
	}

	// collide animation
	private IEnumerator collideAnimation(GameObject target1, GameObject target2) {
		Debug.Log ("zhuang dao la 2222");
		int flag = 1;
		if (target1.transform.position.x > target2.transform.position.x) {
			flag = 1;
		}
		else {
			flag = -1;
		}

		for(int i = 0; i < 300; i+= 8) {
			yield return  new WaitForSeconds(0.001f);
			target2.transform.rotation = Quaternion.Euler(270.0f, -i*flag, -i*flag*0.1f);
			float _x = target2.transform.position.x + (0.5f*flag * Player.ratio);
			float _z = target2.transform.position.z + (0.8f * Player.getRatio() * 5f);
			target2.transform.position = new Vector3(_x, target2.transform.position.y, _z);
		}
		EnemyManager.ResetEnemy (target2);
		target2.GetComponent<Move> ().isSleep = false;
	}

	// collide animation
	private  IEnumerator CollideAnimation(GameObject target1, GameObject target2) {
		Debug.Log ("zhuang dao la 1111");

		int flag = 1;
		if (target1.transform.position.x > target2.transform.position.x) {
			flag = 1;
		}
		else {
			flag = -1;
		}
		for(int i = 0; i < 360; i+= 8) {
			yield return  new WaitForSeconds(0.001f);
			target1.transform.rotation = Quaternion.AngleAxis((i*flag), new Vector3(0, 1, 0));
			float target1_x = target1.transform.position.x + 0.1f*flag;
			float target1_y = target1.transform.position.y;
			float target1_z = target1.transform.position.z + 0.5f;
			target1.transform.position = new Vector3(target1_x, target1_y, target1_z);

			target2.transform.rotation = Quaternion.Euler(new Vector3 (270.0f, -i*flag, -i*flag*0.1f));
			// Pause.Begin has just set Player.ratio to 0 and cleared powerup_invincible, so this
			// movement scales with a ratio that starts at zero.
			float target2_x = target2.transform.position.x - 0.1f*flag*Player.getRatio();
			float target2_y = target2.transform.position.y;
			float target2_z = target2.transform.position.z + 0.8f * Player.getRatio() * 5f;
			target2.transform.position = new Vector3(target2_x, target2_y, target2_z);
		}
		EnemyManager.ResetEnemy (target2);
		yield return  new WaitForSeconds(0.001f);
		target1.transform.rotation = Quaternion.identity;
	}
}
