/*
 * Animates a coin icon that flies from its start toward a point near the left of the screen and
 * grows each frame, then destroys it when it arrives.
 */
using UnityEngine;

public class GoldSprite : MonoBehaviour {
	private Vector2 vA;
	private Vector2 vB;
	private Color _color;

	private int alphaNum = 1;
	private int goldScale = 30;
	// Use this for initialization
	void Start () {
		vB = new Vector2(-Screen.width/2+Random.Range(-10,10),(Screen.height/4)+60);
		guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x,Random.Range(30,50),20,20);
		
		
		_color = guiTexture.color;
		_color.a = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		
		vA = new Vector2(guiTexture.pixelInset.x,guiTexture.pixelInset.y);
		// Each frame the icon covers a share of the remaining distance equal to twice the frame
		// time, so it slows as it nears vB. It is destroyed once it is within 5 pixels.
		var vlerp = Vector2.Lerp(vA,vB,Time.deltaTime*2);
		var width = guiTexture.pixelInset.width +0.5f;
		var height = guiTexture.pixelInset.height +0.5f;
		
		guiTexture.pixelInset = new Rect(vlerp.x, vlerp.y, width,height);
		
		
		//控制透明度
		if(_color.a >= 1){
			alphaNum = -1;
		}
		
		_color.a += 0.03f*alphaNum;
		
		var dis = Vector2.Distance(vA,vB);
		
		if(dis < 5){
			Destroy(gameObject);
		}
	}
}
