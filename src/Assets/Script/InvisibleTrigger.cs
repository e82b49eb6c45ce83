/*
 * When the player enters, starts invisibility, renders the car with an additive shader and
 * destroys the pickup.
 */
using UnityEngine;

public class InvisibleTrigger : MonoBehaviour {
	
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == Constant.Player) 
		{
			Player.powerupTime=Time.time;
			Player.powerupTime_yinshen=Time.time;
			ItemManager.ItemId =0;
			Player.addItem(1);
			
			Player.powerup_invisible=true;
			Player.getSelectedCar().renderer.material.shader = Shader.Find("Particles/Additive");
			Destroy(gameObject);
		}	
	}
}
