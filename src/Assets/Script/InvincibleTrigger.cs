/*
 * When the player enters, starts the invincibility power-up and destroys the pickup.
 */
using UnityEngine;

public class InvincibleTrigger : MonoBehaviour {
	
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == Constant.Player) 
		{
			Player.powerupTime=Time.time;
			Player.powerupTime_jiasu=Time.time;
			ItemManager.ItemId =0;
			Player.addItem(1);
			Player.powerup_invincible=true;	
			Destroy(gameObject);
		}	
	}
}
