/*
 * Scales this object to the camera's aspect ratio, restores the weapon slot saved under pozOruzja,
 * and each frame wraps the static slot into 1 to 11 and eases the rotation toward 32.73 degrees
 * per slot. swipex sorts a mouse press and release over this object into a fast horizontal swipe
 * or a plain press and plays the matching clip, without changing the slot. Enter and the WaitSnd
 * coroutine both set _gameControl.menuInt to 2.
 */
using UnityEngine;
using System.Collections;
public class swipeX : MonoBehaviour {
	
	private const float mAngleRange = 30;

	private const float mMinSwipeDist = 10;

	/// <summary>
	/// Measured in pixels per second, as drag length divided by press duration.
	/// </summary>
	private const float mMinVelocity = 60;

	readonly Vector2 mXAxis = new Vector2(1,0); 

	readonly Vector2 mYAxis = new Vector2(0,1);

	public static int pozicija = 0;
	public static int pozicija5 = 0;
	
	float circle;
	
	
	public static float rotateFloat = 0;
	
	private int lastPozicija;
	
	private AudioSource zvuk;
	
	public AudioClip choose;
	public AudioClip swipe;
	
	public static int curNum;

	private Vector2 mStartPosition;
	
	private float mSwipeStartTime;

	private bool pro = false;

	private SpriteRenderer goPro;
	
	 void OnEnable(){
		zvuk = GetComponent<AudioSource>();
		
	}
	
	void Start () {

		// An aspect of 16:9 is 1.78 and takes scale 1.05; 16:10 is 1.6 and takes 1; 4:3 is 1.33
		// and takes 0.95 on x and y.
		if (Camera.main.aspect >= 1.7) {

			Debug.Log("16:9");
			GetComponent<Transform>().localScale = new Vector3(1.05f,1.05f,1.05f);

		} else if (Camera.main.aspect >= 1.5) {

			Debug.Log("16:10");
			GetComponent<Transform>().localScale = new Vector3(1f,1f,1f);

		} else {
			
			Debug.Log("4:3");
			GetComponent<Transform>().localScale = new Vector3(0.95f,0.95f,1f);
		}


		rotateFloat = 0.3f;
		if(PlayerPrefs.HasKey("pozOruzja")){pozicija = PlayerPrefs.GetInt("pozOruzja");}else{pozicija = 5;}
		
		lastPozicija = pozicija;
		if(pozicija==0)pozicija=11;
		Debug.Log("pozicija je "+pozicija);

	}
	



	void  Update () {

		// Only 0 and 12 are remapped, which covers a single step off either end of the range 1 to
		// 11.
		if(pozicija==0){pozicija=11;}
		if(pozicija==12){pozicija=1;}

		if(lastPozicija != pozicija)
		{
			lastPozicija =  pozicija;
			}
		if(circle>360)
		{
			circle = 0;
		}
		
		circle = 32.73f*pozicija;
		
		
		Quaternion target =  Quaternion.AngleAxis(circle,Vector3.back);
		transform.localRotation = Quaternion.Slerp (transform.localRotation, target,rotateFloat);

	}


	void swipex()
	{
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
			
				// When press and release share a Time.time, a nonzero drag becomes infinitely fast
				// and passes the test, while a zero drag gives NaN and counts as a press.
				float velocity = swipe.magnitude/lifeTime;
				
				
				
				if(hit.collider.gameObject.name == this.name)
				{
				if (velocity > mMinVelocity 
				    && swipe.magnitude > mMinSwipeDist)
				{

					swipe.Normalize();

					float angleOfSwipe = Vector2.Dot(swipe, mXAxis);

					// The dot product with the unit x axis is the cosine of the angle; under 30
					// degrees counts as right and over 150 as left.
					angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
					
					if(angleOfSwipe < mAngleRange)
					{
						
						Debug.Log("desno");
						Debug.Log(pozicija);

						// The local Vector2 named swipe hides the AudioClip field of the same
						// name, so this.swipe is needed to reach the clip.
						zvuk.PlayOneShot(this.swipe);

					}
					else if((180.0f - angleOfSwipe) < mAngleRange)
					{
						Debug.Log("levo");
						Debug.Log(pozicija);

						zvuk.PlayOneShot(this.swipe);
					}
					else
					{
						angleOfSwipe = Vector2.Dot(swipe, mYAxis);
						
						angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
						
						if(angleOfSwipe < mAngleRange)
						{
						}
						else if((180.0f - angleOfSwipe) < mAngleRange)
						{
						}
						
					}	
				
				}
				else
				{

					Debug.Log("pressed");
					zvuk.PlayOneShot(choose);

				}	
			
				}
			}
		}
	}

	IEnumerator WaitSnd()
	{
		yield return new WaitForSeconds(0.00000000001f);
		_gameControl.menuInt = 2;
		
	}



 
	public void Enter()
	{
		_gameControl.menuInt = 2;
		
	}
}
