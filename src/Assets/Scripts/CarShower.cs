/*
 * Lays out the child cars of this object in a row, then runs an iTween carousel around the static
 * selectedIndex. The selected car grows, moves front and center, and spins each frame, while the
 * other cars slide aside. Swipes or SelectCarUI calls step the index through nextCar or prevCar,
 * which clamp it and call tweenCar. Cars are found globally by the names Car1 to CarN, where N is
 * the child count.
 */
using UnityEngine;

public class CarShower : MonoBehaviour {
	
	private Vector3 posVec=new Vector3(0,30,100);
	private Vector3 rotVec=new Vector3(282,-180,-123.2474f);	
	private Vector3 locRotVec=new Vector3(270,64,0);	
	
	/// <summary>
	/// Counts from 1 and is static, so SelectCarUI reads it directly. It runs from 1 to MAX_CARS.
	/// </summary>
	public static int selectedIndex=1;
	private bool touched=false;
	
	public Texture texture_start;
	public Texture texture_buy;
	
	public static CarShower instance;
	
	private Vector2 oldLocal;
	
	public GameObject particle;
		
	private GameObject _selectObject;
	
	float ROTATION_SPEED=1.5f;	
	
	int MAX_CARS;
	
	void Awake() {
		instance=this;
		initCars();
	}
	
	void Start () {
	}
	
	void initCars(){
		GameObject gObj=gameObject;
		int cNum=gObj.transform.childCount;
		
		if(cNum<1){
			return;	
		}
		
		MAX_CARS=cNum;
		
		// Car i starts at world x = 65 - 10i, so Car1 sits at 55 and Car3 at 35.
		for(int i=1;i<(cNum+1);i++){
			
			GameObject.Find("Car"+i).transform.position=new Vector3(65-i*10,posVec.y,posVec.z);
			iTween.ScaleTo(GameObject.Find("Car"+i),iTween.Hash("z",15,"y",15,"x",15,"time",0.5));
		}
		
	}
	
	void Update () {
		
		if(_selectObject!=null){
			// Spins the selected car 1.5 degrees per frame about its local z axis.
			_selectObject.transform.Rotate(0,0,ROTATION_SPEED);	
		}
		
		if(Input.touchCount >= 1){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				oldLocal.x=Input.GetTouch(0).position.x;	
				oldLocal.y=Input.GetTouch(0).position.y;	
				touched=true;
			}else if(Input.GetTouch(0).phase==TouchPhase.Ended){
				touched=false;
			}
				
		}
		
		if(touched){
			// A rightward drag of over 100 pixels goes back one car and a leftward one goes
			// forward. Clearing touched makes one drag step only once.
			if((Input.GetTouch(0).position.x-oldLocal.x>100)){
				oldLocal.x=Input.GetTouch(0).position.x;	
				touched=false;
				prevCar();
				SelectCarUI.instance.changeSelect();
			}else if((oldLocal.x-Input.GetTouch(0).position.x)>100){
				oldLocal.x=Input.GetTouch(0).position.x;	
				touched=false;
				nextCar();
				SelectCarUI.instance.changeSelect();
		
			}
		}

	}
	
	public void nextCar(){
		selectedIndex++;
		
		// Past the last car the index is clamped back and no tween runs.
		if(selectedIndex>MAX_CARS){	
			selectedIndex=MAX_CARS;
			return;
		}
		tweenCar();
	}
	
	public void prevCar(){
		selectedIndex--;
		
		if(selectedIndex<1){
			selectedIndex=1;
			return;
		}
		tweenCar();
		
	}
	
	public void tweenCar(){
		GameObject gObj=GameObject.Find("CarShower");
		int cNum=gObj.transform.childCount;
		GameObject tempGameObject=null;
	
		
		if(selectedIndex>cNum){
			selectedIndex=cNum;	
		}
		
		// Returns the previous pick to size 15 and its resting rotation before the new car is
		// chosen.
		if(_selectObject!=null){
			iTween.ScaleTo(_selectObject,iTween.Hash("z",15,"y",15,"x",15,"time",0.5));	
			iTween.RotateTo(_selectObject,iTween.Hash("x",locRotVec.x,"y",locRotVec.y,"z",locRotVec.z));
			_selectObject=null;
		}
			
		_selectObject=GameObject.Find("Car"+selectedIndex);	
		
		if(_selectObject==null){
			return;
		}

		
		for(int i=1;i<(cNum+1);i++){
			tempGameObject=GameObject.Find("Car"+i);	
			
			if(tempGameObject==null){
				continue;	
			}
			
			if(i==selectedIndex){//current
				iTween.ScaleTo(tempGameObject,iTween.Hash("z",20,"y",20,"x",20,"time",0.5));
				
				iTween.MoveTo(tempGameObject, iTween.Hash("z",posVec.z,"y",posVec.y,"x",posVec.x, "time", 0.5));	
				iTween.RotateTo(tempGameObject,iTween.Hash("x",rotVec.x,"y",rotVec.y,"z", rotVec.z ,"time",0.5));
				
			}else{// not curent	
				
					// Both branches set local x = (i - selectedIndex) * 90, so with selectedIndex
					// 3, Car1 goes to -180, Car2 to -90 and Car4 to 90. The index-1 branch gives
					// the same value as 90*(i-1).
					if(selectedIndex>1){	
							if(i<selectedIndex){								
								iTween.MoveTo(tempGameObject,iTween.Hash("islocal",true,"z",90,"y",20,"x",(i-selectedIndex)*90,"time",0.5));
							}else if(i>selectedIndex){
								iTween.MoveTo(tempGameObject,iTween.Hash("islocal",true,"z",90,"y",20,"x",(i-selectedIndex)*90,"time",0.5));
							}
					}else{
						
						if(i!=selectedIndex){
							iTween.MoveTo(tempGameObject,iTween.Hash("islocal",true,"z",90,"y",20,"x",(90*(i-1)),"time",0.5));
						}
					
					}
			}		
		}
		
	}
	
}
