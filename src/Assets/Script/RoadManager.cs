/*
 * Lays out the track as a chain of road pieces and recycles the rearmost piece to the front. Start
 * measures each prefab's offset from its start child to its origin. generateRoad then instantiates
 * four groups of eight pieces, one group per prefab, each placed so its start meets the previous
 * piece's end child, while endPos tracks the latest end. SmoothMove on each piece calls updateRoad
 * once the player is far past it, moving roadArr's first piece to the current end and appending
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadManager : MonoBehaviour
{

	public GameObject car;
	public GameObject Road1;
	public GameObject Road2;
	public GameObject Road3;
	public GameObject Road4;
	public int mileAge;
	/// <summary>
	/// Ordered rear to front; updateRoad relies on index 0 being the piece furthest behind.
	/// </summary>
	public List<GameObject> roadArr = new List<GameObject>();
	private static int RoadNum = 4;
	private static int ROAD_SINGLE_NUM = 8; //道路单片数（一截道路）这里预测一次生成鞍杆道路
	public static GameObject road;
	private float r_x;
	private float r_y;
	private Vector3 startPos; // 起点
	private Vector3 endPos; // 终点
	private static Vector3 _position;
	/// <summary>
	/// Offset from a prefab's start child to its origin. Example: with the origin at z 0 and start
	/// at z -20, the offset is +20, so an end at z 40 places the next piece at z 60, with its start
	/// at 40.
	/// </summary>
	private static Vector3 Pos_1;
	private static Vector3 Pos_2;
	private static Vector3 Pos_3;
	private static Vector3 Pos_4;
	// Use this for initialization
	void Start () {
		getPos ();
		// Removes any scene object named Road before building.
		if(GameObject.Find ("Road"))
			Destroy (GameObject.Find ("Road"));
		InitRoad ();
		
	}

	//add 2013/10/15游戏重置时，初始化道路
	void InitRoad(){
		generateRoad ();
	}
	
	public void reset ()
	{
		generateRoad ();
	}
	
	//清除道路
	void clearRoad ()
	{
		for (int i = 0; i < roadArr.Count; i++) {
			GameObject road = roadArr [i];
			Destroy (road);
		}
	}

	void generateRoad ()
	{
		// Old pieces are destroyed before the list is cleared, so a reset leaves no strays behind.
		clearRoad ();
		if (roadArr != null) {
			roadArr.Clear ();
		} else {
			roadArr = new List<GameObject> ();
		}
		int sum = 0;
		// Four groups of eight give 32 pieces.
		for (int i=0; i < RoadNum; i++) {

			GameObject[] temp_road = new GameObject[ROAD_SINGLE_NUM];
			// Group 1 is tilted 270 degrees on x and groups 0 and 2 are turned 180 on y; group 3
			// has no rotation.
			switch (i) {
			case 0: r_x = 0.0f; r_y = 180.0f; break;
			case 1: r_x = 270.0f; r_y = 0.0f; break;
			case 2: r_x = 0.0f; r_y = 180f; break;
			case 3: 
			default:
				r_x = 0.0f; r_y = 0.0f; break;
			}
			for(int j = 0; j < ROAD_SINGLE_NUM; j++) {
				if (i == 0 && j == 0) {
					// Only the very first piece sits at the origin; each later one chains off
					// endPos, which getRoadByID advances after every instantiation.
					_position = new Vector3(0.0f, 0.0f, 0.0f);
				}
				else {
					if (i == 0) {
						_position = endPos + Pos_1;
					}
					if (i == 1) {
						_position = endPos + Pos_2;
					}
					if (i == 2) {
						_position = endPos + Pos_3;
					}
					if (i == 3) {
						_position = endPos + Pos_4;
					}
				}

				Quaternion _quaternion = Quaternion.Euler(r_x, r_y, 0f);

				GameObject sin_road = getRoadByID (i+1, _position, _quaternion);
				// type is the 1-based group and index the slot within it; SmoothMove passes both
				// back to updateRoad.
				sin_road.GetComponent<SmoothMove>().type = i+1;
				sin_road.GetComponent<SmoothMove>().index = j;
				temp_road[j] = sin_road;
				sum++;
				roadArr.Add (temp_road[j]);
			}

		}
	}

	// according id to get road
	private GameObject getRoadByID(int id, Vector3 position, Quaternion rotation) {
		if (id == 1) {
			road = (GameObject)Instantiate(Road1, position, rotation);
		}
		else if (id == 2) {
			road = (GameObject)Instantiate(Road2, position, rotation);
		}
		else if (id == 3) {
			road = (GameObject)Instantiate(Road3, position, rotation);
		}
		else if (id == 4) {
			road = (GameObject)Instantiate(Road4, position, rotation);
		}
		endPos = road.transform.FindChild("end").transform.position;
		return road;
	}


	/// <summary>
	/// Moves roadArr[0] to endPos plus the offset for the given id, keeping its rotation, then
	/// advances endPos and rotates the piece to the back of the list.
	/// </summary>
	public void updateRoad(int id, int index) {
		GameObject _road = roadArr[0];
		switch (id) {
			case 1: _road.transform.position = endPos+Pos_1; break;
			case 2: _road.transform.position = endPos+Pos_2; break;
			case 3: _road.transform.position = endPos+Pos_3; break;
			case 4: _road.transform.position = endPos+Pos_4; break;
		}
		endPos = _road.transform.FindChild("end").transform.position;
		roadArr.RemoveAt(0);
		roadArr.Add(_road);
	}

	/// <summary>
	/// Returns the 0-based group and slot of the piece before the given one: id 2, index 0 gives
	/// {0, 7}; id 1, index 0 wraps to {3, 7}; id 3, index 2 gives {2, 1}.
	/// </summary>
	private int[] getNextRoadIndex(int id, int index) {
		int[] arr;
		if (index == 0) {
			if (id == 1) {
				arr = new int[]{ RoadNum-1, ROAD_SINGLE_NUM-1};
			}
			else {
				arr = new int[]{ id-2, ROAD_SINGLE_NUM-1};
			}
		}
		else {
			arr = new int[]{ id - 1, index - 1 };
		}
		return arr;
	}


	/// <summary>
	/// Each prefab needs a child named start, and getRoadByID and updateRoad likewise need a child
	/// named end.
	/// </summary>
	private void getPos() {
		Vector3 pos1 = Road1.transform.FindChild ("start").transform.position;
		Vector3 pos2 = Road2.transform.FindChild ("start").transform.position;
		Vector3 pos3 = Road3.transform.FindChild ("start").transform.position;
		Vector3 pos4 = Road4.transform.FindChild ("start").transform.position;
		Pos_1 = Road1.transform.position - pos1;
		Pos_2 = Road2.transform.position - pos2;
		Pos_3 = Road3.transform.position - pos3;
		Pos_4 = Road4.transform.position - pos4;
	}
}
