/*
 * Turns mostly horizontal mouse swipes over this object into one-step changes of the static
 * position. Each frame it then eases the object's rotation toward that position, and it plays the
 * AudioSource whenever the position changes.
 */
using UnityEngine;


[ExecuteInEditMode]
public class swipeMenu : MonoBehaviour {

	private  Vector2 firstPressPos, secondPressPos, currentSwipe;

	private Quaternion originalLocalRotation;

	private AudioSource zvuk;
	
	public AudioClip on;
	public AudioClip off;
	
	public static int pozicija = 0;
	public static int pozicija5 = 0;
	
	float circle;
	
	
	
	public static float rotateFloat = 0;
	
	private int lastPozicija;
	
	 void OnEnable(){
		zvuk = GetComponent<AudioSource>();
	}

	void Start () {
		rotateFloat = 0.3f;
		pozicija = 0;
		
		lastPozicija = pozicija;
	}
	
	
	void  OnMouseDown () {
		firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
	}

	void  OnMouseUp () {
		secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
		currentSwipe.Normalize();
		// A normalized y within ±0.5 means the swipe is within 30 degrees of horizontal: a drag of
		// (100, 40) becomes (0.93, 0.37) and counts as a right swipe.
		if(currentSwipe.x > 0  && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
		{
			//swipe right
			Debug.Log("swipe right");
			zvuk.PlayOneShot(on);
			pozicija++;
		}
		else
		{
			Debug.Log("down"); 
		}
		if(currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
		{
			Debug.Log("swipe left");
			zvuk.PlayOneShot(on);
			pozicija--;
		}
		else
		{
			Debug.Log("down");
		}
	}
	
	

	void  Update () {
		
		if(lastPozicija != pozicija)
				{lastPozicija =  pozicija;
					pozicijaChanged();}
				
		
		
		if(circle>360)
		{
			circle = 0;
		}
		
		// Each step is 32.73 degrees, so 11 steps come to about 360; position 3 gives 98.19
		// degrees.
		circle = 32.73f*pozicija;
		
		
		Quaternion target =  Quaternion.AngleAxis(circle,Vector3.back);
		// With rotateFloat at 0.3, each frame covers 30% of the remaining angle, so the easing
		// speed depends on frame rate.
		transform.localRotation = Quaternion.Slerp (transform.localRotation, target,rotateFloat);
	}
	
	void pozicijaChanged()
	{
		zvuk.Play();
	}
}
