/*
 * When the player enters, starts the magnet power-up and destroys the pickup.
 */
using UnityEngine;

public class MegnetTrigger : MonoBehaviour {

	void Start () 
	{
		
	}
		
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == Constant.Player)
		{
			Player.powerupTime=Time.time;
		Player.powerupTime_xitie=Time.time;
		ItemManager.ItemId = 0;
			Player.addItem(1);
			
			Player.powerup_megnet=true;	
			Destroy(gameObject);
		}
	}
}
