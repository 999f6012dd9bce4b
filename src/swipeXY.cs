/*
 * Reads mouse swipes over this object to pick a weapon. A fast horizontal swipe moves the static
 * slot one step, and a slow or short release spawns the prefab for that slot and closes the menu.
 * Update handles the input, wraps the slot into 1 to 11, and eases the rotation to 32.73 degrees
 * per slot. OnGUI shows a centered label naming the last gesture.
 */
using UnityEngine;
public class swipeXY : MonoBehaviour {
	
	//constants
	private const int mMessageWidth = 200;	
	private const int mMessageHeight = 64;
	
	/// <summary>
	/// This is wider than 45, so a swipe 40 to 50 degrees off horizontal also falls inside the
	/// vertical cone; it is taken as horizontal because that check runs first.
	/// </summary>
	private const float mAngleRange = 50; 
	
	private const float mMinSwipeDist = 10;
	
	private const float mMinVelocity = 100;
	
	private bool yes=false;
	
	readonly Vector2 mXAxis = new Vector2(1,0); 

	readonly Vector2 mYAxis = new Vector2(0,1);
	
	//messages to display
	
	readonly string[] mMessage = new string[]
		
	{
		 string.Empty, "Swipe Left", "Swipe Right", "Swipe Top", "Swipe Bottom","pressed"
		
	};
	
	public static int pozicija = 0;
	public static int pozicija5 = 0;
	
	float circle;
	
	
	public static float rotateFloat = 0;
	
	private int lastPozicija;
	
	
	private AudioSource zvuk;
	
	public  AudioClip on;
	public  AudioClip off;
	public GameObject menuGo;
	//member variables
	
	private int mMessageIndex = 0;
	
	private Vector2 mStartPosition;
	
	private float mSwipeStartTime;
	
	
	
	 void OnEnable(){
		zvuk = GetComponent<AudioSource>();
		
	}
	
	void OnMouseDown(){yes = true;}
	
	void OnMouseUp(){yes = false;}
	
	void Start () {
		rotateFloat = 0.3f;
		// The slot always restarts at 1 here.
		pozicija = 1;
		
		lastPozicija = pozicija;
		Debug.Log(pozicija);
		yes =false;
		
	}
	
	void  Update () {
		
		
		if(pozicija==0){pozicija=11;}
		if(pozicija==12){pozicija=1;}
		
		
		
		if (Input.GetMouseButtonDown(0))
		{
			mStartPosition = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			
			mSwipeStartTime = Time.time;
		}
		if (Input.GetMouseButtonUp(0))
		{	
			
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				
				
				
				float lifeTime = Time.time - mSwipeStartTime;
				
				Vector2 endPosition = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
				Vector2 swipe = (endPosition - mStartPosition);
				
				// When press and release share a Time.time, a nonzero drag becomes infinitely
				// fast, while a zero drag gives NaN and falls through to the press branch.
				float velocity = swipe.magnitude/lifeTime;
				
				
				
				// Matches objects by name, not by identity.
				if(hit.collider.gameObject.name == this.name)
				{
					if (velocity > mMinVelocity 
					    && swipe.magnitude > mMinSwipeDist)
					{
						
						swipe.Normalize();
						
						float angleOfSwipe = Vector2.Dot(swipe, mXAxis);
						
						// For example, a drag of (60, -60) is 45 degrees off the x axis, under 50,
						// so it steps right.
						angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
						

						if(angleOfSwipe < mAngleRange)
						{
							OnSwipeRight();
							Debug.Log("desno");
							// Wrapping runs at the top of the next Update, so until then pozicija
							// can read 12 or 0.
							pozicija +=1;
							Debug.Log(pozicija);
						}
						else if((180.0f - angleOfSwipe) < mAngleRange)
						{
							OnSwipeLeft();
							Debug.Log("levo");
							pozicija -=1;
							Debug.Log(pozicija);
						}
						else
						{
							angleOfSwipe = Vector2.Dot(swipe, mYAxis);
							
							angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
							
							if(angleOfSwipe < mAngleRange)
							{
								OnSwipeTop();
							}
							else if((180.0f - angleOfSwipe) < mAngleRange)
							{
								OnSwipeBottom();
							}
							else
							{
								mMessageIndex = 0;
							}
							
						}	
						
						
					}
					else
					{
						
						Debug.Log("pressed");
						Enter();
						
					}	
					
					
					
				}
			}
		}
			
			
			

			//ispod se vrti oruzje
			
			if(lastPozicija != pozicija)
				{lastPozicija =  pozicija;
					pozicijaChanged();}
				
		
		
		if(circle>360)
		{
			circle = 0;
		}
		
		circle = 32.73f*pozicija;
		
		
		Quaternion target =  Quaternion.AngleAxis(circle,Vector3.back);
		transform.localRotation = Quaternion.Slerp (transform.localRotation, target,rotateFloat);



	}
	
	void pozicijaChanged()
	{
	}


	void OnGUI()
	{
		
		
		
		// Centers a 200 by 64 box using integer division: on a 1280 by 720 screen, x is 540 and y
		// is 328. Indices 1 to 5 name left, right, top, bottom and pressed.
		GUI.Label(new Rect((Screen.width - mMessageWidth)/2,(Screen.height - mMessageHeight)/2,200, 64), mMessage[mMessageIndex]);
		
		
	}
	void OnSwipeLeft()
	{
		mMessageIndex = 1;
	}
	void OnSwipeRight()
	{
		mMessageIndex = 2;
	}
	void OnSwipeTop()
	{
		mMessageIndex = 3;
	}
	void OnSwipeBottom()
	{
		mMessageIndex = 4;
	}

	
	
	/// <summary>
	/// Spawns the resource named by the slot number (slot 7 loads "7"), parents it under TheGame,
	/// plays panelAnim on the Canvas Animator, and destroys the object Unity named as the
	/// instantiated MeniRotate copy. A missing resource makes Resources.Load return null, which
	/// Instantiate rejects with an exception.
	/// </summary>
	void Enter ()
	{
		mMessageIndex = 5;

		Debug.Log (pozicija);
		
		GameObject oruzje = Instantiate (Resources.Load (string.Empty + pozicija)) as GameObject;
		oruzje.transform.parent = GameObject.Find ("TheGame").transform;

		GameObject.Find ("Canvas").GetComponent<Animator> ().Play ("panelAnim");
		GameObject.Destroy (GameObject.Find ("MeniRotate(Clone)"));

	}
}
