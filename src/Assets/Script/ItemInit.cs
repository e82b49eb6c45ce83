using UnityEngine;

public class ItemInit : MonoBehaviour {
	
	private float z;
	public float angleX;
	public float angleY;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		z -= Time.deltaTime*100;
		transform.rotation = Quaternion.Euler(angleX,angleY,z);
	}
}
