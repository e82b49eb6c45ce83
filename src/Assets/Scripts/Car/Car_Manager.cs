/*
 * Spins four assigned objects each frame about their X axis, the left pair one way and the right
 * pair the other.
 */
using UnityEngine;

public class Car_Manager : MonoBehaviour {
	
	public GameObject _car;
	
	public GameObject _L1;
	public GameObject _L2;
	public GameObject _R1;
	public GameObject _R2;
	
	
	Transform P_L1;
	Transform P_L2;
	Transform P_R1;
	Transform P_R2;
	// Use this for initialization
	void Start () {
		P_L1=_L1.transform;
		P_L2=_L2.transform;
		P_R1=_R1.transform;
		P_R2=_R2.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// rotation.x is a quaternion component between -1 and 1, so each call turns about 19 to 21
		// degrees, per frame rather than per second.
		P_L1.Rotate(P_L1.rotation.x-20,0,0);
		P_L2.Rotate(P_L2.rotation.x-20,0,0);
		P_R1.Rotate(P_R1.rotation.x+20,0,0);
		P_R2.Rotate(P_R2.rotation.x+20,0,0);
	}
}
