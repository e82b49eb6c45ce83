/*
 * Console writes text to the Debug object's GUIText. Each frame, Update averages the frame rate
 * over 0.5-second windows and shows it there to two decimals.
 */
using UnityEngine;

public class Console: MonoBehaviour {
	private GameObject _gameObject;
	
private static float accum = 0; 	
private static float frames = 0; 	
private static float timeleft;
	void Start () {
		
	}
	
	void Update () {
		
		printFrame();
		
	}
	
	public static void print(string log){
		
		if(GameObject.Find("Debug")){
			
			GameObject.Find("Debug").guiText.text=log;
		}

	}
	
	public static float printFrame(){
		float FPS=0;
			timeleft -= Time.deltaTime; 		
			accum += Time.timeScale/Time.deltaTime; 		
			++frames; 		
		if( timeleft <= 0.0 ) 		 
		{ 		
       		FPS = accum/frames;
			
		if(GameObject.Find("Debug")){
			GameObject.Find("Debug").guiText.text=string.Empty+FPS.ToString("f2");
		}

			timeleft = 0.5f; 			
			accum = 0f; 			
			frames = 0; 		
		} 
		// Returns 0 except on the frame that closes a window.
		return FPS;
	}
}
