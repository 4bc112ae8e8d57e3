/*
 * Controls the player plane through countdown, flight, crash and level end. Each enable calls
 * Reset, which puts the plane at a fixed start pose, freezes its physics and runs a countdown by
 * having Counter and the WaitFor coroutine call each other. After the countdown, Update turns the
 * target angle into rigidbody velocity and eases the shown pitch toward it, while setAngle lets
 * input change that angle. Collisions with tagged obstacles end the run, and Constants.IS_COLLIDED
 * makes the crash sound play only once. Triggers count stars through LevelManager and complete the
 * level at the exit once no stars remain.
 */
using UnityEngine;
using System.Collections;

public class PlaneController : MonoBehaviour {
	public int angle;
	private int CurrentAngle;
	public GameObject gameOver;
	public GameObject GameComplete;
	public GameObject flame;
	public bool isGameOver;
	public bool isLevelCompleted;
	bool isGrounded;
	bool isGameStarted;
	bool isGameCompleteAnim = false;
	LevelManager levelManager;
	public GUIText goText;
	
	public Texture[] textureList;
	public Renderer bodyRender;
	/// <summary>
	/// Static, so it carries across instances and resets; it cycles 0 to 3, so textureList needs at
	/// least four entries.
	/// </summary>
	public static int COUNT_TEXTURE=0;
	int angleIncrement=15;
	
	float velocity=10f;
	
	public float LevelStartTime;
	void OnEnable()
	{
		// Every time the object is enabled, the level restarts.
		Reset ();
	}
	
	void Awake(){
		// Mutes this plane's AudioSource according to the stored sound preference.
		if(PlayerPrefManager.GetSoundState())
		{
			this.audio.mute=false;
		}
		else
		{
		this.audio.mute=true;
		}
	}
	public void Reset()
	{
		angle = 0;
		CurrentAngle=0;
		isAdRequested=false;
		count = 3;
		flame.SetActive(false);
		this.gameObject.transform.position= new Vector3(-13.66f,-3, 9.871582f);
		this.gameObject.transform.rotation= Quaternion.Euler(new Vector3 (0,90,0));
		// Kinematic during the countdown so gravity and collisions cannot move the plane before
		// Counter releases it.
		this.rigidbody.isKinematic=true;
		isGameStarted =false;
		velocity=10f;
		Constants.IS_COLLIDED=false;
		// Shows the first countdown number straight away, using the count of 3 set above.
		Counter();
		SoundManager.instance.PlaySound(SoundManager.GO_SOUND);
		isGameCompleteAnim=false;
		isGameOver=false;
		isLevelCompleted=false;
		isGrounded=false;
		// Applies the current texture, then advances and wraps the index, for example 3 becomes 4,
		// then 4 % 4 gives 0.
		bodyRender.material.mainTexture=textureList[COUNT_TEXTURE];
		COUNT_TEXTURE++;
		COUNT_TEXTURE%=4;
		// Read at the exit to work out Constants.LEVEL_TOTAL_TIME.
		LevelStartTime=Time.time;
	}
	void Counter()
	{
		// With count starting at 3, the text shows "3", "2", "1" and "GO!" half a second apart,
		// and at count -1 play starts two seconds after Reset.
		if(count>=0)
		{
			goText.text=""+count;
			if(count==0)
			{
				goText.text="GO!";
			}
			
			count--;
			StartCoroutine (WaitFor());
		}
		else
		{
			isGameStarted=true;
			goText.text="";
			this.rigidbody.isKinematic=false;
		}
	}
	
	IEnumerator WaitFor()
	{
		yield return new WaitForSeconds(0.5f);
		Counter();
	}
	
	IEnumerator  WaitForLevelOver()
	{
		
		yield return new WaitForSeconds(1.0f);
		// Stops the forward motion one second after the level is completed.
		velocity=0;
	}
	private int count=3;
	// Update is called once per frame
	void Update () {

		// Ignores everything until the countdown has released the plane.
		if(!isGameStarted)
		return;
		if(isLevelCompleted)
		{
			angle=0;
			if(!isGameCompleteAnim)
			{
				isGameCompleteAnim=true;
				StartCoroutine (WaitForLevelOver());
			}
			
		}
		if(!isGameOver)
		{
		// Turns the angle from degrees to radians using 3.14 for pi, so angle 90 gives vx about 0
		// and vy about 10.
		float vy = velocity * Mathf.Sin(angle * 3.14f / 180);
		float vx = velocity * Mathf.Cos(angle * 3.14f / 180);
			rigidbody.velocity=new Vector3(vx,vy,0);
			// At 45 fps or more, the shown pitch moves by one Constants.ANGLE_INCREMENT per frame
			// toward angle; at lower rates it jumps there at once.
			if(Constants.CURRENT_FPS >= 45)
			{
				// When angle wraps to 0 from one step short of a full turn (for example, with a
				// step of 15, 345 + 15 = 360 % 360 = 0), it jumps to 0 so the plane does not spin
				// back through the whole circle.
				if(angle==0 && (CurrentAngle==360-Constants.ANGLE_INCREMENT || CurrentAngle==-(360-Constants.ANGLE_INCREMENT)))
				{
					CurrentAngle=angle;
				}
				else if (CurrentAngle < angle) 
				{
					CurrentAngle+=Constants.ANGLE_INCREMENT;
					
				}
				else if (CurrentAngle > angle) 
				{
					CurrentAngle-=Constants.ANGLE_INCREMENT;
				}
				
			}
			else
			{
				CurrentAngle=angle;
			}
			this.transform.rotation= Quaternion.Euler(new Vector3(-CurrentAngle,90,0));
		}
		
		else{
			if(!isGrounded)
			{
			// While crashed and airborne, the plane tumbles until the floor hit sets isGrounded.
			this.transform.Rotate(Time.deltaTime*100f, Time.deltaTime*100, Time.deltaTime*100,Space.World);
			}
		}
		
		if(this.transform.position.y>23)
		{
			// Above height 23, forces the nose straight down.
			angle=-90;
		}

	}
	
	//angle up down control
	public void setAngle(int pAngle)
	{
		if(!isGameStarted)
		return;
		angle +=pAngle;
		// C# % keeps the sign, so angle stays between -359 and 359, and -345 - 15 gives 0.
		angle =angle%360;
	}
	
	
	//collison detection
	void OnCollisionEnter(Collision collision) 
	{
		Debug.Log("Name  ......."+ collision.collider.tag );
		// For a Hurdle, the obstacle's parent rigidbody is also made non-kinematic so it can fall,
		// and the plane is pushed right.
		if(collision.collider.CompareTag("Hurdle"))
		{

			if(!Constants.IS_COLLIDED)
				{
					Constants.PlaySound(SoundManager.PLANE_CRASH_SOUND);
				}
			Constants.IS_COLLIDED=true;
			isGameOver=true;
			this.rigidbody.velocity=new Vector3(0,0,0);
			collision.collider.GetComponentInParent<Rigidbody>().isKinematic= false;
			rigidbody.AddForce(Vector3.right*100, ForceMode.Impulse);
			flame.SetActive(true);
			if(this.audio.isPlaying)
			{
				this.audio.Stop(); 
				
			}
			if(!isAdRequested)
			{
			isAdRequested=true;
			AdsManager.instance.RequestInterstitial();
			}

		}
		// Same crash handling as Hurdle, but the obstacle is left as it is.
		if(collision.collider.CompareTag("Static_Hurdel"))
		{
			
		  if(!Constants.IS_COLLIDED)
				{
					Constants.PlaySound(SoundManager.PLANE_CRASH_SOUND);
				}
			Constants.IS_COLLIDED=true;
			isGameOver=true;
			this.rigidbody.velocity=new Vector3(0,0,0);
			rigidbody.AddForce(Vector3.right*100, ForceMode.Impulse);
			flame.SetActive(true);
			if(this.audio.isPlaying)
			{
				this.audio.Stop(); 
				
			}
			if(!isAdRequested)
			{
			isAdRequested=true;
			AdsManager.instance.RequestInterstitial();
			}
			
		}
		if(collision.collider.CompareTag("Wall"))
		{
			
		 if(!Constants.IS_COLLIDED)
				{
					Constants.PlaySound(SoundManager.PLANE_CRASH_SOUND);
				}
			Constants.IS_COLLIDED=true;
			isGameOver=true;
			this.rigidbody.velocity=new Vector3(0,0,0);
			// Walls push the plane left instead of right.
			rigidbody.AddForce(Vector3.left*100, ForceMode.Impulse);
			flame.SetActive(true);
			if(this.audio.isPlaying)
			{
				this.audio.Stop(); 
				
			}
			if(!isAdRequested)
			{
			isAdRequested=true;
			AdsManager.instance.RequestInterstitial();
			}
			
		}
		// Only the floor switches to the LEVEL_FAIL menu, and isGrounded makes this happen once
		// and stops the tumbling.
		if(collision.collider.CompareTag("Floor") && !isGrounded)
		{
			if(!Constants.IS_COLLIDED)
				{
					Constants.PlaySound(SoundManager.PLANE_CRASH_SOUND);
				}
			isGrounded=true;
			isGameOver=true;
			flame.SetActive(true);
			Constants.SwitchMenu(MenuManager.LEVEL_FAIL);
			Constants.IS_COLLIDED=true;
			if(this.audio.isPlaying)
			{
				this.audio.Stop(); 
				
			}
			if(!isAdRequested)
			{
			isAdRequested=true;
			AdsManager.instance.RequestInterstitial();
			}
		}
	}
	
	//stars and exit conollision
	void  OnTriggerEnter ( Collider  collision  ){
		
		if(collision.CompareTag("FinishLine"))
		{
			// Finish lines turn the plane around: 180 flies left, and FinishLineLeft turns it back
			// to 0.
			angle=180;
		}
		if(collision.CompareTag("FinishLineLeft"))
		{
			angle=0;
		}
		if(collision.CompareTag("Star"))
		{
			if(!isGameOver){
				
				LevelStars _ls=collision.gameObject.GetComponent<LevelStars>();
			    if(_ls && !_ls.isCollected)
			    {	
				_ls.setFireWorks();
				if(levelManager==null)
				{
					// Looked up by tag on first use and then cached.
					levelManager=	GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>();
				}
				levelManager.totalStars--;
				levelManager.upDateStarCount();
				Constants.PlaySound(SoundManager.STAR_COLLECT);
				}
		}
		}
		if(collision.CompareTag("Exit")&& !isGameOver)
		{
			
				LevelStars _ls=collision.gameObject.GetComponent<LevelStars>();
			if(_ls && !_ls.isCollected)
			{	
				if(levelManager==null)
				{
					levelManager=	GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>();
				}
				// The exit completes the level only once every star has been collected.
				if(levelManager.totalStars<=0)
				{
					_ls.setFireWorks();
					isLevelCompleted=true;
					Constants.LEVEL_TOTAL_TIME=Time.time-LevelStartTime;
					Constants.SwitchMenu(MenuManager.LEVEL_COMPLETE);
					if(this.audio.isPlaying)
					{
						this.audio.Stop(); 
						
					}
					AdsManager.instance.RequestInterstitial();
				}
			}
		}
	}	
	/// <summary>
	/// Allows at most one crash interstitial per run; Reset clears it.
	/// </summary>
	bool isAdRequested=false;
}
