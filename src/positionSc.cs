/*
 * Shooting-range view controller. Each frame Gyro pulls shootingRange toward the device tilt while
 * Acc is on. A click raycasts and compares the hit's name with the button objects to toggle Acc,
 * start a movement coroutine with its lopta animation, run the zoom animator forward or backward,
 * fire, or go back by setting thegame.menuInt to 3. Releasing the mouse stops every movement,
 * resets lopta and freezes the zoom, so moves and zoom last only while the button is held.
 */
using UnityEngine;
using System.Collections;

public class positionSc : MonoBehaviour {
	public AudioSource audio1;
	public GameObject handObj;
	public GameObject inputAcc;
	public GameObject positionXp;
	public GameObject positionXm;
	public GameObject positionYp;
	public GameObject positionYm;
	public GameObject fireSprite;
	public GameObject zoomObj;
	public GameObject zoomP;
	public GameObject zoomM;
	public GameObject shootingRange;
	public GameObject childObject;
	public GameObject meta;
	public GameObject hole;
	Vector3 position;
	public GameObject applicationback;
	public GameObject lopta;
	/// <summary>
	/// Set true by the shoot button; this class never clears it.
	/// </summary>
	public static bool firestart;
	public GameObject shootObj;
	public static bool shoot;
	float aa;
	Animator loptaanim;
	Animator zoomanim;
	bool Acc = true;
	public float speed = 1f;

	public GameObject objdesno;
	public GameObject objlevo;

	public GameObject dolelevo;
	public GameObject doledesno;
	public float x;
	public float y;

	// Use this for initialization
	 void Start () 
	{
		fireSprite.GetComponent<SpriteRenderer>().enabled = false;
		loptaanim = lopta.GetComponent<Animator>();
		zoomanim = zoomObj.GetComponent<Animator>();
		// Speed 0 freezes the zoom animation; zoomP and zoomM set 1 or −1 to play it forward or
		// backward while held.
		zoomanim.speed = 0f;
		thegame.loaded = true;
		// Gray marks tilt control on and white marks it off, following Acc.
		inputAcc.GetComponent<SpriteRenderer>().color = Color.gray;

    }
	
	// Update is called once per frame
	 void Update () 
	{
		Gyro ();
		if (Input.GetMouseButtonDown (0))
		{
			Ray ray;
			RaycastHit hit;
			
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit)) 
			{
				// Each check is a separate if that matches by name, so the buttons need distinct
				// names.
				if(hit.collider.gameObject.name == inputAcc.name)
				{
					Acc = !Acc;
						if(Acc)
						{
						inputAcc.GetComponent<SpriteRenderer>().color = Color.gray;
						}
						else
						{	
						inputAcc.GetComponent<SpriteRenderer>().color = Color.white;
						}
				}
				if(hit.collider.gameObject.name == positionXp.name)
				{
					// xplus and xminus move along y, and yplus and yminus move along x; each pairs
					// with a lopta animation.
					StartCoroutine("xplus");
					loptaanim.Play ("loptayminus");
				}

				if(hit.collider.gameObject.name == objdesno.name)
				{
					StartCoroutine("XXdesno");
					loptaanim.Play ("xxdesno");
				}

				if(hit.collider.gameObject.name == objlevo.name)
				{
					StartCoroutine("XXlevo");
					loptaanim.Play ("xxlevo");
				}

				if(hit.collider.gameObject.name == dolelevo.name)
				{
					StartCoroutine("YYlevo");
					loptaanim.Play ("yylevo");
				}

				if(hit.collider.gameObject.name == doledesno.name)
				{
					StartCoroutine("YYdesno");
					loptaanim.Play ("yydesno");
				}

				if(hit.collider.gameObject.name == positionXm.name)
				{
					StartCoroutine("xminus");
					loptaanim.Play ("loptayplus");
				}
				if(hit.collider.gameObject.name == positionYp.name)
				{
					StartCoroutine("yplus");
					loptaanim.Play ("loptazminus");
				}
				if(hit.collider.gameObject.name == positionYm.name)
				{
					StartCoroutine("yminus");
					loptaanim.Play ("loptazplus");
				}
				if(hit.collider.gameObject.name == zoomP.name)
				{
					zoomanim.speed = 1f;
				}
				if(hit.collider.gameObject.name == zoomM.name)
				{
					zoomanim.speed = -1f;
				}
				if(hit.collider.gameObject.name == shootObj.name)
				{
					firestart = true;
					audio1.Play();
					StartCoroutine("firespritewait");
				}
				if(hit.collider.gameObject.name == applicationback.name)
				{
					// Clears thegame.loaded, which Start set, before asking for menu 3.
					thegame.loaded = false;
					thegame.menuInt = 3;
				}
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			// StopCoroutine with a string only stops coroutines started with that string, which is
			// why every move is started by name.
			StopCoroutine("YYlevo");
			StopCoroutine("YYdesno");
			StopCoroutine("XXlevo");
			StopCoroutine("XXdesno");
			StopCoroutine("xplus");
			StopCoroutine("xminus");
			StopCoroutine("yplus");
			StopCoroutine("yminus");
			loptaanim.Play ("lopta");
			zoomanim.speed = 0f;
		}
	}
	IEnumerator firespritewait()
	{
		// Kicks the hand up 0.1 and shows the flash for 0.01 s, then undoes both.
		handObj.transform.position += new Vector3(0f, 0.1f, 0f);
		fireSprite.GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds(0.01f);
		fireSprite.GetComponent<SpriteRenderer>().enabled = false;
		handObj.transform.position += new Vector3(0f, -0.1f, 0f);
	}
	/// <summary>
	/// Plays "meta zoom1" forward for 0.4 seconds, then freezes it; animeminus does the same
	/// backward.
	/// </summary>
	IEnumerator animeplus()
	{
		zoomanim.speed = 1f;
		zoomanim.Play ("meta zoom1");
		yield return new WaitForSeconds(0.4f);
		zoomanim.speed = 0f;
	}
	IEnumerator animeminus()
	{
		zoomanim.speed = -1f;
		zoomanim.Play ("meta zoom1");
		yield return new WaitForSeconds(0.4f);
		zoomanim.speed = 0f;
	}
	IEnumerator yplus()
	{
		// Moves 0.02 per frame while inside the limit. Once past it, the loop stops yielding, so
		// its remaining iterations of 1000 finish at once and the coroutine ends. Starting from x
		// = 2.4, five frames reach about 2.5 and it stops.
		for(int g=0;g<1000;g++)
		{

			x = shootingRange.gameObject.transform.position.x;
			// The limits keep x within −2.5 to 2.5 and y within −1.2 to 1.9.
			if(x < 2.5f)
			{
				shootingRange.transform.position += new Vector3(0.02f, 0f, 0f);
				yield return null;
			}
		}
	}
	IEnumerator yminus()
	{
		for(int g=0;g<1000;g++)
		{
			
			x = shootingRange.gameObject.transform.position.x;
			if(x > -2.5f)
			{
				shootingRange.transform.position -= new Vector3(0.02f, 0f, 0f);
				yield return null;
			}
		}
	}
	
	IEnumerator xplus()
	{
		for(int g=0;g<1000;g++)
		{
			
			y = shootingRange.gameObject.transform.position.y;
			if(y < 1.9f)
			{
				shootingRange.transform.position += new Vector3(0f, 0.02f, 0f);
				yield return null;
			}
		}
	}
	
	IEnumerator xminus()
	{
		for(int g=0;g<1000;g++)
		{
			
			y = shootingRange.gameObject.transform.position.y;
			if(y > -1.2f)
			{
				shootingRange.transform.position -= new Vector3(0f, 0.02f, 0f);
				yield return null;
			}
		}
	}
	/// <summary>
	/// The diagonal moves step both axes by 0.02 per frame but only check the x limit they move
	/// toward.
	/// </summary>
	IEnumerator XXdesno()
	{
		for(int g=0;g<1000;g++)
		{
			x = shootingRange.gameObject.transform.position.x;
			if(x > -2.5f)
			{
				// XXdesno goes left and down, XXlevo right and down, YYlevo right and up, and
				// YYdesno left and up.
				shootingRange.transform.position += new Vector3(-0.02f, -0.02f, 0f);
				yield return null;
			}
		}
	}
	
	IEnumerator XXlevo()
	{
		for(int g=0;g<1000;g++)
		{
			x = shootingRange.gameObject.transform.position.x;
			if(x < 2.5f)
			{
				shootingRange.transform.position += new Vector3(0.02f, -0.02f, 0f);
				yield return null;
			}
		}
	}

	IEnumerator YYlevo()
	{
		for(int g=0;g<1000;g++)
		{
			x = shootingRange.gameObject.transform.position.x;
			if(x < 2.5f)
			{
				shootingRange.transform.position += new Vector3(0.02f, 0.02f, 0f);
				yield return null;
			}
		}
	}

	IEnumerator YYdesno()
	{
		for(int g=0;g<1000;g++)
		{
			x = shootingRange.gameObject.transform.position.x;
			if(x > -2.5f)
			{
				shootingRange.transform.position += new Vector3(-0.02f, 0.02f, 0f);
				yield return null;
			}
		}
	}

	public void Gyro()
	{
		if(Acc)
		{
			// A Lerp by 0.5 covers half the gap each frame: with tilt x 0.4, speed 1 and x at 0, x
			// goes 0.2, 0.3, 0.35. It ignores the button limits, halves z toward 0, and runs
			// alongside any held move.
			shootingRange.transform.position = Vector3.Lerp(shootingRange.gameObject.transform.position, new Vector3(Input.acceleration.x*speed, Input.acceleration.y*speed, 0f), 0.5f);
		}
	}

}
