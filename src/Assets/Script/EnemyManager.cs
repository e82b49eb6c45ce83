/*
 * Places six enemies on the road ahead of the player and recycles them as they pass. reset finds
 * Enemy1 to Enemy6 by name, stores them in enemyArr and re-rolls each one. ResetEnemy re-rolls a
 * single enemy and takes its position from GetPosition. Both need the Player object to exist in
 * the scene.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
   
	/// <summary>
	/// Filled by reset, with one slot for each of Enemy1 through Enemy6.
	/// </summary>
	public static GameObject[] enemyArr = new GameObject[6];
	private static GameObject _Player;
	// Use this for initialization
	void Start ()
    { 
		_Player = GameObject.Find("Player");
		
    }
	
	public static void reset()
	{
		for (int i = 0; i < 6; i++)
       	{
			// Integer Range excludes its upper bound, so this gives 0 to 4. The AI flag and both
			// AI children are switched on only for a roll of 0, one time in five.
			var _enemyAI_Rand = Random.Range(0,5);
			enemyArr[i] = GameObject.Find("Enemy"+(i+1));
			enemyArr[i].GetComponent<EnemyAI>().isAI = (_enemyAI_Rand <= 0);
				
			enemyArr[i].transform.FindChild("AI1").gameObject.active = (_enemyAI_Rand <= 0);
				
			enemyArr[i].transform.FindChild("AI2").gameObject.active = (_enemyAI_Rand <= 0);	
			enemyArr[i].collider.isTrigger = true;
			enemyArr[i].collider.enabled = true;
			enemyArr[i].GetComponent<Move>().isSleep = false;
			enemyArr[i].transform.rotation = Quaternion.Euler(270, 180, 0);
			// Keeps the current height and puts the enemy 300 to 2799 units ahead of the player,
			// anywhere across the lane width.
			enemyArr[i].transform.position = new Vector3(Random.Range(-31f, 32f),enemyArr[i].transform.position.y, GameObject.Find("Player").transform.position.z+300+Random.Range(0,2500));
			// Half the time the enemy also gets a new random sideways target.
			if(Random.Range(0,2) == 1) {
				enemyArr[i].GetComponent<EnemyAI>().targetPos = Random.Range(-31f, 32f);
			}
		}
	}
	static Vector3 GetPosition(int id){
		
		// The spawn window starts 300 ahead of the player. It is 2500 deep below z 35000, 2250
		// deep from 25000 to 35000 and 2000 deep beyond that, so enemies are packed closer later
		// on. y is set to 0.
		if(_Player.transform.position.z < 15000f)
		{
			return new Vector3(Random.Range(-31f, 32f),0f,_Player.transform.position.z + 300f+ Random.Range(0, 2500));
		}else if(_Player.transform.position.z >= 15000f && _Player.transform.position.z < 25000f)
		{
			return new Vector3(Random.Range(-31f, 32f),0f,_Player.transform.position.z + 300f+ Random.Range(0, 2500));
		}else if(_Player.transform.position.z >= 25000f && _Player.transform.position.z < 35000f)
		{
			return new Vector3(Random.Range(-31f, 32f),0f,_Player.transform.position.z + 300f+ Random.Range(0, 2250));
		}else 
		{
			return new Vector3(Random.Range(-31f, 32f),0f,_Player.transform.position.z + 300f+ Random.Range(0, 2000));
		}
	}
	
	
	//重置敌人位置方法
		public static void ResetEnemy(GameObject enemy)
		{
			var num = Random.Range(0,5);
			var isAI = num <= 0;
			
			enemy.GetComponent<EnemyAI>().isAI = isAI;
			enemy.transform.FindChild("AI1").gameObject.active = (num <= 0);
			enemy.transform.FindChild("AI2").gameObject.active = (num <= 0);
			enemy.collider.isTrigger = true;
			enemy.collider.enabled = true;
			enemy.GetComponent<Move>().isSleep = false;
			enemy.transform.position = GetPosition (enemy.GetComponent<EnemyAI> ().ID);
			enemy.transform.rotation = Quaternion.Euler(270, 180, 0);
			if(Random.Range(0,2) == 1) {
				enemy.GetComponent<EnemyAI>().targetPos = Random.Range(-31f, 32f);
			}
		}
}
