/*
 * Turns the trigger collider on this road-edge object so a non-invincible player touching it is
 * eased back toward a straight heading.
 */
using UnityEngine;

public class RailTrigger : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		this.collider.isTrigger = true;
	}
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "Player" && !Player.invincible) {
			// OnTriggerEnter fires once per entry, so this lerp turns the car only part way, about
			// 8% at 60 fps.
			other.gameObject.transform.rotation = Quaternion.Lerp(other.gameObject.transform.rotation, Quaternion.Euler(0.0f, 0.0f, 0.0f), Time.deltaTime * 5);
		}
	}

	/// <summary>
	/// Runs ten steps with i = 0, 8, ..., 72. Each step turns the target to i degrees about y and
	/// shifts it 2 units on x toward positive x when it is left of zero, negative otherwise, plus
	/// 0.5 on z.
	/// </summary>
	private void CollideAnimation(GameObject target1) {


		int flag = 1;
		if (target1.transform.position.x < 0.0f) {
			flag = 1;
		}
		else {
			flag = -1;
		}
		for(int i = 0; i < 80; i+= 8) {
			Controller.Wait(0.05f);
			target1.transform.rotation = Quaternion.AngleAxis((i*flag), new Vector3(0, 1, 0));
			float target1_x = target1.transform.position.x + 2.0f*flag;
			float target1_z = target1.transform.position.z + 0.5f;
			target1.transform.position = new Vector3(target1_x, target1.transform.position.y, target1_z);
		}
	}
}
