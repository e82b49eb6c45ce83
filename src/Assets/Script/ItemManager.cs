/*
 * Spawns one power-up at a time, 1500 units ahead of the player, once 20 seconds minus paused time
 * have passed since the last power-up. ItemId records which kind is out and blocks further spawns
 * until it is 0 again. Start removes scene objects named jiasu, xitie and yinshen.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour
{
	public GameObject Jiasu;
	public GameObject Xitie;
	public GameObject Yinshen;
	
	public static GameObject itemObject;
	
	public static int ItemId = 0;
	public int ItemNum = 5;
	// Use this for initialization
	void Start () {
		Destroy(GameObject.Find("jiasu"));
	Destroy(GameObject.Find("xitie"));
		Destroy(GameObject.Find("yinshen"));
	}
	
	public static void init()
	{
		// Moves the current item, if there is one, to a fixed spot near the start of the road.
		if(itemObject != null)
		itemObject.transform.position = new Vector3(0,5,200);
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		if(Player.gameState == Constant.State_Normal&&ItemId == 0 && Time.time- Player.powerupTime -Player.time_pause > 20)
		{
			// Rolls 1 to 5: 1 or 2 gives Yinshen (ItemId 2), 3 or 4 gives Xitie (ItemId 3), and 5
			// gives Jiasu (ItemId 1).
			var itemType = Random.Range(1,6);
			Debug.Log(itemType);
			if(itemType == 1 || itemType == 2)
			{
				itemObject = (GameObject)Object.Instantiate(Yinshen,new Vector3(0,0,GameObject.Find("Player").transform.position.z + 1500),Quaternion.Euler(0,0,0));
				ItemId = 2;
			}else if(itemType == 3 || itemType == 4)
			{
				itemObject = (GameObject)Object.Instantiate(Xitie,new Vector3(0,0,GameObject.Find("Player").transform.position.z + 1500),Quaternion.Euler(0,0,0));
				ItemId = 3;
			}else
			{
				itemObject = (GameObject)Object.Instantiate(Jiasu,new Vector3(0,0,GameObject.Find("Player").transform.position.z + 1500),Quaternion.Euler(0,0,0));
				ItemId = 1;
			}
		}
	}
}
