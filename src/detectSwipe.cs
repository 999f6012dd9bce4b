/*
 * Runs a weapon selection menu from mouse or touch input. A press and release over this object's
 * collider counts as a horizontal swipe if it is fast and long enough. A swipe steps the shared
 * swipeX.pozicija through 1..11 with wraparound, saves it as "pozOruzja" and shows the matching
 * description. A slow or short release selects the current item instead. Selecting reads isChecked
 * from the object named after the position: if true, it sends BuyNonConsumable to
 * "_Univerzalni_IAP" and calls the Android activity; otherwise it sets _gameControl.menuInt to 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class detectSwipe : MonoBehaviour {

	/// <summary>
	/// Degrees from the horizontal within which a swipe counts: a swipe at 20° steps the menu,
	/// while one at 45° does nothing.
	/// </summary>
	const float mAngleRange = 30;
	/// <summary>
	/// Thresholds in screen pixels and pixels per second.
	/// </summary>
	const float mMinSwipeDist = 10.0f;
	const float mMinVelocity = 60.0f;

	public static bool pro = false;
	public static bool pro1 = false;
	public static bool pro2 = false;
	public static bool pro3 = false;
	public static bool pro4 = false;
	public static bool pro5 = false;
	public static bool pro6 = false;
	public static bool pro7 = false;
	public static bool pro8 = false;
	public static bool pro9 = false;
	public static bool pro10 = false;
	public static bool pro11 = false;

	public bool buyTest;

	int test1;
	AudioSource zvuk;
	public AudioClip choose;
	public AudioClip swipe;
	GameObject go_pro;
	public static int curNum;
	/// <summary>
	/// Each row holds a label and a description, and column 1 is shown. There are 11 rows (0..10),
	/// so position 11 reuses row 0.
	/// </summary>
	public static string[,] oruzja_opis	= new string[,] {
		{"0 tj 11","MAGAZINE SIZE: 30\nAction: Full-Auto\nCALIBER: .45 ACP"},
		{"1 pozicija","MAGAZINE SIZE: 10\nAction: Delayed Blowback \nCALIBER: 5.7x28mm"},
		{"2 pozicija","MAGAZINE SIZE: 32\nAction: Blowback-operated\nCALIBER: 9×19mm"},
		{"3 pozicija","MAGAZINE SIZE: 10\nAction: Safe Action\nCALIBER: 9x19"},
		{"4 pozicija","MAGAZINE SIZE: 30\nAction: Gas-operated\nCALIBER: 5.56×45mm"},
		{"5 pozicija","MAGAZINE SIZE: 7\nAction: Single Action\nCALIBER: 7.65mm"},
		{"6 pozicija","MAGAZINE SIZE: 30\nAction: Full-Auto\nCALIBER: 5.56×45mm"},
		{"7 pozicija","MAGAZINE SIZE: 30\nACTION: Full-Auto\nCALIBER: 5.56×45mm"},
		{"8 pozicija","MAGAZINE SIZE: 20\nACTION: Semi and Full-Auto\nCALIBER: 5.56×45mm"},
		{"9 pozicija","MAGAZINE SIZE: 5\nAction: Manually Operated\nCALIBER: .50BMG"},
		{"10 pozicija","MAGAZINE SIZE: 7\nACTION: Single Action\nCALIBER: .50 AE"},

			
};


	Vector2 mStartPosition;
	float mSwipeStartTime;

	readonly Vector2 mXAxis = new Vector2(1, 0);
	readonly Vector2 mYAxis = new Vector2(0, 1);
	public static bool kupljenaApp;

	void Awake()
	{
		// Mutes the menu music when MusicOnOff.musicOn is false.
		if(!MusicOnOff.musicOn)
		{
			GameObject.Find("menuMusic").GetComponent<AudioSource>().mute = true;
		}
	}
	void Start()
	{

		if(PlayerPrefs.HasKey("kupljenaAplikacija")){
			if(PlayerPrefs.GetInt("kupljenaAplikacija")>0){
				kupljenaApp = true;
			}else{
				kupljenaApp = false;
			}
		}else {
			kupljenaApp = false;
		}
		StartCoroutine(PustiOpisStart());
		zvuk = GetComponent<AudioSource> ();
	}

	private int redniBroj;

	/// <summary>
	/// Shows the description for the stored position half a second after Start; positions of 11 or
	/// more map to row 0.
	/// </summary>
	IEnumerator PustiOpisStart () {
		yield return new WaitForSeconds(0.5f);
		redniBroj = swipeX.pozicija;
		if(GameObject.Find("Descr")!= null)
		{
			if(redniBroj<11)
			{
				GameObject.Find("Descr").GetComponent<Text>().text = oruzja_opis[redniBroj,1];
						
			} else {
				GameObject.Find("Descr").GetComponent<Text>().text = oruzja_opis[0,1];
				redniBroj =0;
			}
		}
	}

	bool isClicked;
	string stat;
	// Update is called once per frame
	void Update()
	{
		// All menu input is ignored while guicontrol.moreGamesActive is set.
		if(!guicontrol.moreGamesActive)
		{
			if (Input.GetMouseButtonDown(0))
			{
				isClicked = true;
				mStartPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				mSwipeStartTime = Time.time;
			}
			// A release is handled only after a press seen by this component.
			if (Input.GetMouseButtonUp(0) && isClicked)
			{
				isClicked = false;
				
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit))
				{
					float swipeTime = Time.time - mSwipeStartTime;
					
					Vector2 endPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);


					Vector2 swipe = endPosition - mStartPosition;
					
					// For example, 200 px in 0.5 s gives 400 px/s, which is above the 60 px/s
					// minimum.
					float velocity = swipe.magnitude / swipeTime;
					
					// The object hit at the release point is matched by name, so any object with
					// this name qualifies.
					if (hit.collider.gameObject.name == this.name)
					{
						if (velocity > mMinVelocity && swipe.magnitude > mMinSwipeDist)
						{
							swipe.Normalize();

							// Both vectors have unit length, so acos of their dot product is the
							// swipe's angle from +x, from 0 to 180 degrees.
							float angleOfSwipe = Vector2.Dot(swipe, mXAxis);
							angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
							if(angleOfSwipe < mAngleRange)
							{
								// Stepping forward from 11 gives 12, which wraps to 1.
								swipeX.pozicija+=1;
								if(swipeX.pozicija>11)
								{
									swipeX.pozicija = 1;
								}

								PlayerPrefs.SetInt("pozOruzja", swipeX.pozicija);
								redniBroj = swipeX.pozicija;

								if(GameObject.Find("Descr")!= null)
								{
									if(redniBroj<11)
									{
										GameObject.Find("Descr").GetComponent<Text>().text = oruzja_opis[redniBroj,1];
										
									} else {
										GameObject.Find("Descr").GetComponent<Text>().text = oruzja_opis[0,1];
										redniBroj =0;
									}
								}
								zvuk.PlayOneShot(this.swipe);
								Debug.Log("pozicija je "+ swipeX.pozicija);
								stat = swipeX.pozicija + "";
							}
							else if (180 - angleOfSwipe < mAngleRange)
							{
								// Stepping back from 1 gives 0, which wraps to 11.
								swipeX.pozicija-=1;
								if(swipeX.pozicija<1)
								{
									swipeX.pozicija = 11;
								}
								
								PlayerPrefs.SetInt("pozOruzja", swipeX.pozicija);


								redniBroj = swipeX.pozicija;
								if(GameObject.Find("Descr")!= null)
								{
									if(redniBroj<11)
									{
										GameObject.Find("Descr").GetComponent<Text>().text = oruzja_opis[redniBroj,1];
										
									} else {
										GameObject.Find("Descr").GetComponent<Text>().text = oruzja_opis[0,1];
										redniBroj =0;
									}
								}
								Debug.Log("pozicija je "+ swipeX.pozicija);
								zvuk.PlayOneShot(this.swipe);
								stat = swipeX.pozicija + "";
							}
							else
							{
								// Vertical swipes are detected but have no action.
								angleOfSwipe = Vector2.Dot(swipe, mYAxis);
								angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
								if(angleOfSwipe < mAngleRange)
								{
								}
								else if (180 - angleOfSwipe < mAngleRange)
								{
								}
							}
						}
						else
						{
							// A tap selects the item; after 1.5 s, WaitASec clears menu_cyl.change
							// and sets menu_cyl.imgChecked.
							StartCoroutine(WaitASec());
							zvuk.PlayOneShot(choose);
							stat = swipeX.pozicija + "";
							// Looks up the menu object named after the position, for example "3",
							// and reads its menu_cyl.isChecked.
							pro = GameObject.Find(stat).GetComponent<menu_cyl>().isChecked;
							Debug.Log("isChecked = "+ pro);
							if(pro)
							{
								GameObject.Find("_Univerzalni_IAP").SendMessage ("BuyNonConsumable");
								Debug.Log ("flurry info Pro = " +swipeX.pozicija);
								if(Application.isEditor == false){
									// Off the editor, calls callFlurry_single on the current
									// Android activity with the position.
									using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
										using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
											jo.Call("callFlurry_single", "Redni Broj Pro:"+swipeX.pozicija);
										}
									}
								}
							}
							else
							{
								_gameControl.menuInt = 2;
								Debug.Log("otvoriOruzje");
							}
							// Hides SndOnOff when it exists.
							if(GameObject.Find("SndOnOff")!= null){
								GameObject.Find("SndOnOff").SetActive(false);
							}
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// Sends Enter to the "GO" object and stores the current position.
	/// </summary>
	private void otvoriOruzje()
	{
		GameObject.Find("GO").SendMessage("Enter");
				PlayerPrefs.SetInt("pozOruzja", swipeX.pozicija);
	}

	IEnumerator WaitASec () {
		yield return new WaitForSeconds(1.5f);
		menu_cyl.change = false;
		menu_cyl.imgChecked =true;
	}






	

}
