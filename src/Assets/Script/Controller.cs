/*
 * Drives the player car each frame, moving it forward along z by the speed ratio and applying
 * player input. On non-Android platforms the arrow keys accelerate and steer. On Android, device
 * tilt steers and holding a touch accelerates. Speed lives in the shared Player.ratio, which is
 * capped at 3. Lateral position is clamped to x = ±32, and hitting either wall eases the heading
 * back to straight and bleeds a little speed. When control is disabled, Update re-enables it two
 * seconds after Player.colliderTime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Controller : MonoBehaviour
{
	
	/// <summary>
	/// Static and shared with ObjectFllow, which only moves followers while this is true and the
	/// game state is normal.
	/// </summary>
	public static bool isControlAble = true;
	/// <summary>
	/// Maximum tilt-steering angle; with tilt clamped to ±0.5, roto stays within ±22.5 and the
	/// target yaw within ±45 degrees.
	/// </summary>
	private static float roto_Max = 45;
	
	public bool isAcceleration = false;
	
	private static float roto;
	public bool isPc = false;
	public static float _gravity;
	
	/// <summary>
	/// Static, so every Controller instance moves whichever transform ran Awake last.
	/// </summary>
	private static Transform _transform;
	
	void Awake()
	{
		_transform = transform;
	}
	// Use this for initialization
	void Start ()
	{
		// Every platform other than Android is treated as keyboard-controlled.
		isPc = (Application.platform != RuntimePlatform.Android);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(isControlAble&&Player.gameState == Constant.State_Normal)
		{
			SoundsManager.instance.Run_Sound();
		
			// Forward step per frame, not scaled by deltaTime; at ratio 1 the car moves
			// PLAYER_SPEED*0.03 units per frame, and at the 3x cap it moves three times that.
			var _posz = _transform.position.z + Constant.PLAYER_SPEED * 0.03f * Player.getRatio() * Player.getTimeRatio();
			_transform.position = new Vector3(_transform.position.x, _transform.position.y, _posz);		
			if(isPc)
		 	{
				if (Input.GetKey(KeyCode.UpArrow)){
				SoundsManager.instance.AccSounds();
				Player.isAcc = true;
		      	// Each held frame adds 0.005*aSpeed; with aSpeed 1, going from 1 to the cap of 3
		      	// takes 400 frames.
		      	Player.ratio += 0.005f * Player.aSpeed;
				if(Player.ratio > 3f)
				{
					Player.ratio = 3f;
				}
				}else
				{
					SoundsManager.instance.AccSounds_STOP();
					Player.isAcc = false;
			    	// Deceleration stops once ratio is at or below 1.015, so releasing the key
			    	// never drops speed much under 1.
			    	if(Player.ratio>1.015f)
					{
						Player.ratio -= 0.015f * Player.aSpeed;
					}
				}

		     	if (Input.GetKey(KeyCode.LeftArrow))
			 	{
					// turnLeft and turnRight cap 0.4 to 0.3.
					turnLeft(0.4f);
			 	}  
		     	else if (Input.GetKey(KeyCode.RightArrow))
		    	{
					turnRight(0.4f);
		      	}else{
				_transform.rotation = new Quaternion(0, 0, 0, 0.5f);
		      	}
			}

			if(!isPc)
			{
				//手机控制代码
				turn();
				//触摸屏幕加速
				if (Input.touchCount == 0)
				{	
					// With no touch, the car slows by 0.015*aSpeed per frame and snaps to exactly
					// 1 once it reaches 1.015 or below, unless invincible.
					if(!Player.powerup_invincible)
					{
					
						SoundsManager.instance.AccSounds_STOP();
						Player.isAcc = false;
				    	if(Player.ratio>1.015f)
						{
							Player.ratio -= 0.015f * Player.aSpeed;
						}else
						{
							
							Player.ratio = 1;
						}
					}
					// While invincible, speed is forced to the 3x maximum even without a touch,
					// but isAcc stays false.
					if(Player.powerup_invincible)
					{
						SoundsManager.instance.AccSounds();
						Player.isAcc = false;
						Player.ratio = 3;
					}
				}else if (Input.GetTouch(0).phase == TouchPhase.Began||Input.GetTouch(0).phase == TouchPhase.Stationary){
				// Only Began and Stationary touches accelerate; a Moved or Ended touch leaves the
				// speed unchanged this frame.
				SoundsManager.instance.AccSounds();
				Player.isAcc = true;
		      	Player.ratio += 0.005f * Player.aSpeed; 
				if(Player.ratio > 3f)
				{
					Player.ratio = 3f;
				}
	
			} 
			}
		}
		//复活无敌时间段解除无法操作，通过时间对比解除
		else if(Time.time > Player.colliderTime + 2f && Player.gameState == Constant.State_Normal)
		{
			// Reached only while control is disabled, once two seconds have passed since
			// Player.colliderTime in normal state.
			isControlAble = true;
				
		}else
		{
			SoundsManager.instance.Run_Sound_STOP();
		} 
	}
	
	//向右拐
	private void turnRight(float dis)
	{
		if (Player.isSleep)
			return;
		
		if (dis > 0.3f){
			dis = 0.3f;
		}
			
		// The yaw correction subtracts the quaternion's y component, not an angle in degrees; the
		// move is 1.5 local units right per frame at dis 0.3.
		_transform.Rotate(0, dis-_transform.rotation.y, 0);
		
		_transform.Translate (new Vector3 (dis*5,0,0));
		
		// At the right wall the car is pinned to x = 32, its heading eases toward straight, and it
		// loses 0.015 ratio per frame.
		if (_transform.position.x > 32f) {
			_transform.position = new Vector3 (32f, _transform.position.y, _transform.position.z);
            _transform.rotation = Quaternion.Lerp(_transform.rotation, Quaternion.Euler(0f, 0f, 0f), Time.deltaTime * 5f);
			if(Player.ratio > 1.015f)
			{
				Player.ratio -= 0.015f;
			}
		}
	}
	
	//向左拐
	private void turnLeft(float dis)
	{
		if (Player.isSleep)
			return;
		
		if (dis > 0.3f){
			dis = 0.3f;
		}
		
		_transform.Rotate(0, -dis-_transform.rotation.y, 0);
		_transform.Translate (new Vector3 (-dis*5,0,0));
		
		if (_transform.position.x < -32f) {
			_transform.position = new Vector3 (-32f, _transform.position.y, _transform.position.z);
			_transform.rotation = Quaternion.Lerp(_transform.rotation, Quaternion.Euler(0f, 0f, 0f), Time.deltaTime * 5f);
			if(Player.ratio > 1.015f)
			{
				Player.ratio -= 0.015f;
			}
		}
	}
	//陀螺仪turn方法
	private void turn()
	{
		if (Player.isSleep)
			return;
		
    	StartCoroutine("Wait", 0.1f);
			
		// Tilt is truncated to two decimals and clamped; e.g. acceleration.y = -0.347 gives 0.34,
		// so roto = 15.3 and the target yaw is 30.6 degrees.
		_gravity = - Input.acceleration.y;
		_gravity = (int)(_gravity * 100);
    	_gravity /= 100;
    	if (_gravity > 0.5f){
        	_gravity = 0.5f;
    	}
    	if (_gravity < -0.5f){
        	_gravity = -0.5f;
   		 }
		roto = _gravity * roto_Max;
		
		// Steering applies only inside the road, while beyond ±32 the heading just eases back to
		// straight before the position clamp below.
		if (_transform.position.x >= -32f && _transform.position.x <= 32f) {
			R_L ();
		}else{
			//取消靠两边时转圈
			_transform.rotation = Quaternion.Lerp(_transform.rotation, Quaternion.Euler(0f, 0f, 0f), Time.deltaTime * 5f);
		}
		//靠两边角度回归
		if (_transform.position.x < -32f) {
			_transform.position = new Vector3 (-32f, _transform.position.y, _transform.position.z);
			_transform.rotation = Quaternion.Lerp(_transform.rotation, Quaternion.Euler(0f, 0f, 0f), Time.deltaTime * 5f);
			if(Player.ratio > 1.015f)
			{
				Player.ratio -= 0.015f;
			}
		}else if(_transform.position.x > 32f){
			_transform.position = new Vector3 (32f, _transform.position.y, _transform.position.z);
            _transform.rotation = Quaternion.Lerp(_transform.rotation, Quaternion.Euler(0f, 0f, 0f), Time.deltaTime * 5f);
			if(Player.ratio > 1.015f)
			{
				Player.ratio -= 0.015f;
			}
		}
	}
	
	//等待函数
	public static IEnumerator Wait(float time)
    {
        yield return new WaitForSeconds(time);
    }
	
	//move核心函数
	private void R_L()
	{
		// At exactly a wall, only tilt pointing back into the road (x and gravity of opposite
		// sign) steers; otherwise the car straightens.
		if(_transform.position.x == -32||_transform.position.x == 32)
		{
			if (_transform.position.x*_gravity < 0){
				_transform.rotation = Quaternion.Lerp (_transform.rotation, Quaternion.Euler (0f, roto * 2f,0f), Time.deltaTime * 5f);
                _transform.position += _transform.right * roto * Time.deltaTime * 4f;
			}else if(_transform.position.x*_gravity >= 0){
				_transform.rotation = Quaternion.Lerp (_transform.rotation, Quaternion.Euler (0f, 0f, 0f), Time.deltaTime * 3f);
			}		
		}else if(_transform.position.x > -32 || _transform.position.x < 32 ){
			// When heading is near straight (quaternion y within ±0.1), the car turns toward the
			// tilt and slides sideways by roto*deltaTime*4.
			if(_transform.rotation.y >= -0.1f&&_transform.rotation.y <= 0.1f)
			{
				_transform.rotation = Quaternion.Lerp (_transform.rotation, Quaternion.Euler (0f, roto * 2f, 0f), Time.deltaTime * 5f);
                _transform.position += _transform.right * roto * Time.deltaTime * 4f;
			}else if(_transform.rotation.y > 0.1f){
				// If the car is yawed right but tilt is level or left, it straightens and slides
				// at one-eighth the rate, while further right tilt keeps steering.
				if(_gravity <= 0)
				{
					_transform.rotation = Quaternion.Lerp (_transform.rotation, Quaternion.Euler (0f, 0,0f), Time.deltaTime * 3f);
                	_transform.position += _transform.right * roto * Time.deltaTime * 0.5f;
				}else if(_gravity > 0)
				{
					_transform.rotation = Quaternion.Lerp (_transform.rotation, Quaternion.Euler (0f, roto * 2f, 0f), Time.deltaTime * 5f);
                	_transform.position += _transform.right * roto * Time.deltaTime * 4f;
				}
			}else if(_transform.rotation.y < -0.1f){
				// Mirror of the right-yaw case for a car yawed left.
				if(_gravity >= 0)
				{
					_transform.rotation = Quaternion.Lerp (_transform.rotation, Quaternion.Euler (0f, 0,0f), Time.deltaTime * 3f);
                	_transform.position += _transform.right * roto * Time.deltaTime * 0.5f;
				}else if(_gravity < 0)
				{
					_transform.rotation = Quaternion.Lerp (_transform.rotation, Quaternion.Euler (0f, roto * 2f, 0f), Time.deltaTime * 5f);
                	_transform.position += _transform.right * roto * Time.deltaTime * 4f;
				}
			}
		}
	}
}
