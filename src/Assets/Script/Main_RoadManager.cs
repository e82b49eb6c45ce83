/*
 * Scrolls three road segments toward the camera by _speed each frame and loops them. Start records
 * their positions and starts background music through Main_music.instance_m, which must already be
 * set.
 */
using UnityEngine;

public class Main_RoadManager : MonoBehaviour {
	public GameObject M_Road_1;
	public GameObject M_Road_2;
	public GameObject M_Road_3;
	
	private Vector3 Pos1;
	private Vector3 Pos2;
	private Vector3 Pos3;
	
	private int _speed = 5;
	
	
	// Use this for initialization
	void Start () {
		get_Pos ();
		//调用背景音乐
		Main_music.instance_m.MainBg_sound();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A segment more than 150 units behind road 3's starting z jumps back to road 1's starting
		// position before this frame's move.
		if(Pos3.z - M_Road_3.transform.position.z>150)
			M_Road_3.transform.position = Pos1;
		if(Pos3.z - M_Road_2.transform.position.z>150)
			M_Road_2.transform.position = Pos1;
		if(Pos3.z - M_Road_1.transform.position.z>150)
			M_Road_1.transform.position = Pos1;
		
		M_Road_1.transform.position= new Vector3(M_Road_1.transform.position.x,M_Road_1.transform.position.y,M_Road_1.transform.position.z-_speed);
		M_Road_2.transform.position= new Vector3(M_Road_2.transform.position.x,M_Road_2.transform.position.y,M_Road_2.transform.position.z-_speed);
		M_Road_3.transform.position= new Vector3(M_Road_3.transform.position.x,M_Road_3.transform.position.y,M_Road_3.transform.position.z-_speed);
	}
	
	
	void get_Pos()
	{
		Pos1 = M_Road_1.transform.position;
		Pos2 = M_Road_2.transform.position;
		Pos3 = M_Road_3.transform.position;
	}
	
}
