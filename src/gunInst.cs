/*
 * Sets up a gun scene and handles taps on its on-screen buttons. Start tints the vibrate and flash
 * toggle sprites from the static flags in thegame (white when on, gray when off), pins guiObj to
 * the bottom-left screen corner and guiObjDesno to the top-right, then instantiates the prefab
 * picked by thegame.sceneInt as a child. Each frame, instantGui turns a left click into a raycast
 * and compares the hit object's name with the five referenced objects to flip a flag, change
 * thegame's menu values or toggle a Settings overlay.
 */
using UnityEngine;

public class gunInst : MonoBehaviour {

	public GameObject guiObj;
	public GameObject guiObjDesno;
	/// <summary>
	/// Copied from thegame.sceneInt in Start before InstantGun reads it; only values 1 to 10 load a
	/// prefab.
	/// </summary>
	private int gunInt;
	public GameObject back;
	public GameObject ShootingRange;
	public GameObject Settings;
	public GameObject vibrateObj;
	public GameObject flashObj;
	/// <summary>
	/// Holds the name of the last instantiated gun; it is only assigned and logged here.
	/// </summary>
	private string stat;
	void Start () {

		//settings


		if (thegame.flashB) {
			flashObj.GetComponent<SpriteRenderer>().color=Color.white;
		} else {
			flashObj.GetComponent<SpriteRenderer>().color=Color.gray;
		}

		if (thegame.vibrateB) {
			vibrateObj.GetComponent<SpriteRenderer>().color=Color.white;
		} else {
			vibrateObj.GetComponent<SpriteRenderer>().color=Color.gray;
		}


		// Screen point (0,0) is the bottom-left pixel and (Screen.width, Screen.height) the
		// top-right; each result's z is then forced to -1, so both objects sit at the same depth.
		Vector3 LeftEdge = Camera.main.ScreenToWorldPoint( new Vector3(0, 0, -1f) );
		LeftEdge.z = -1f;
		guiObj.transform.position = LeftEdge;

		Vector3 RightEdge = Camera.main.ScreenToWorldPoint( new Vector3(Screen.width, Screen.height, -1f) );
		RightEdge.z = -1f;
		guiObjDesno.transform.position = RightEdge;
	
		gunInt = thegame.sceneInt;
		InstantGun ();
		instantGui ();
	}


	/// <summary>
	/// Clicks are polled here every frame, as well as once from Start. Whenever menuBool is false,
	/// whatever cleared it, the Settings sprite is set back to white.
	/// </summary>
	void Update () {
		instantGui ();
		if (!thegame.menuBool) {
			Settings.GetComponent<SpriteRenderer>().color= Color.white;
		}
	}

	public void instantGui(){
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Physics.Raycast only reports 3D colliders. Buttons are matched by name in separate
			// if statements, so any object sharing a button's name triggers that button, and two
			// buttons with the same name would both act on one click.
			if (Physics.Raycast(ray, out hit))
			{
				if(hit.collider.gameObject.name==vibrateObj.name)
				{
					thegame.vibrateB=!thegame.vibrateB;
					if (!thegame.vibrateB){
						vibrateObj.GetComponent<SpriteRenderer>().color=Color.gray;
					} else {
						vibrateObj.GetComponent<SpriteRenderer>().color=Color.white;
					}
				}

				if(hit.collider.gameObject.name==flashObj.name)
				{
					thegame.flashB=!thegame.flashB;
					if (!thegame.flashB){
						flashObj.GetComponent<SpriteRenderer>().color=Color.gray;
					} else {
						flashObj.GetComponent<SpriteRenderer>().color=Color.white;
					}
				}
				if(hit.collider.gameObject.name==back.name)
				{
					thegame.menuBool=false;
					thegame.menuInt=2;

				}
				if(hit.collider.gameObject.name==ShootingRange.name)
				{
					thegame.loaded=false;
					thegame.menuInt=4;
				}
				// The first click instantiates the Settings resource, tints the button yellow and
				// sets menuBool; the next click only clears menuBool and restores white, and does
				// not destroy the instance made here.
				if(hit.collider.gameObject.name==Settings.name)
				{
					if (!thegame.menuBool){
						Instantiate(Resources.Load("Settings"));
						Settings.GetComponent<SpriteRenderer>().color= Color.yellow;
						thegame.menuBool=true;
					}
					else {
						thegame.menuBool=false;
						Settings.GetComponent<SpriteRenderer>().color= Color.white;

					}
				}
			}
		}
	}

	/// <summary>
	/// Loads the prefab for gunInt from Resources and parents it under this object. For a value
	/// outside 1 to 10 nothing is instantiated, but thegame.loaded is still set to true at the end.
	/// </summary>
	public void InstantGun(){
		switch (gunInt) {
		case 10: 
			GameObject g = Instantiate(Resources.Load("M60Nambu")) as GameObject;
			g.transform.parent=this.transform;
			stat=g.transform.name;
			Debug.Log(stat+g.transform.name);
			break;
			
		case 9: 
			GameObject a10 = Instantiate(Resources.Load("Magnum Colt 45")) as GameObject;
			a10.transform.parent=this.transform;
			stat=a10.transform.name;
			break;
		
		case 8: 
			GameObject a9 = Instantiate(Resources.Load("colt1850")) as GameObject;
			a9.transform.parent=this.transform;
			stat=a9.transform.name;
			break;
		case 7: 
			GameObject a8 = Instantiate(Resources.Load("S&W_500")) as GameObject;
			a8.transform.parent=this.transform;
			stat=a8.transform.name;
			Debug.Log(stat+a8.transform.name);
			break;
			
		case 6: 
			GameObject a7 = Instantiate(Resources.Load("S&W629")) as GameObject;
			a7.transform.parent=this.transform;
			stat=a7.transform.name;
			Debug.Log(stat+a7.transform.name);
			break;
		case 5:
			GameObject a6 = Instantiate(Resources.Load("S&W_M10")) as GameObject;
			a6.transform.parent=this.transform;
			stat=a6.transform.name;
			Debug.Log(stat+a6.transform.name);
			break;
		case 4: 
			GameObject a5 = Instantiate(Resources.Load("S&W_M29")) as GameObject;
			a5.transform.parent=this.transform;
			stat=a5.transform.name;
			Debug.Log(stat+a5.transform.name);
			break;			
		case 3: 
			GameObject a4 = Instantiate(Resources.Load("S&W_M36")) as GameObject;
			a4.transform.parent=this.transform;
			stat=a4.transform.name;
			Debug.Log(stat+a4.transform.name);
			break;
		case 2: 
			GameObject a3 = Instantiate(Resources.Load("Sturm Ruger")) as GameObject;
			a3.transform.parent=this.transform;
			stat=a3.transform.name;
			Debug.Log(stat+a3.transform.name);
			break;
		
		case 1: 
			GameObject a2 = Instantiate(Resources.Load("Taurus Raging")) as GameObject;
			a2.transform.parent=this.transform;
			stat=a2.transform.name;
			Debug.Log(stat+a2.transform.name);
			break;
		
		}
	
		thegame.loaded = true;	
	}
}
