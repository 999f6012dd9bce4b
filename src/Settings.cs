/*
 * Settings panel that plays its Animator's "start" state, shows obj2 and obj1 only while
 * thegame.flashB and thegame.vibrateB are set, and flips those flags when the matching object is
 * clicked. Clicking exitObj, or thegame.menuBool becoming false, plays "exit", clears menuBool and
 * destroys the panel after 0.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class Settings : MonoBehaviour {
	
	GameObject menuObj;
	public GameObject obj1;
	public GameObject obj2;
	public GameObject exitObj;
	GameObject scena;
	GameObject Menu;

	Animator menuSlide;

	// Use this for initialization
	void Start () 
	{
		menuSlide = GetComponent<Animator>();
		menuSlide.Play ("start");
		if (thegame.flashB)
		{
			obj2.GetComponent<Renderer> ().enabled = true;
		} 
		else 
		{
			obj2.GetComponent<Renderer> ().enabled = false;
		}

		if (thegame.vibrateB)
		{
			obj1.GetComponent<Renderer> ().enabled = true;
		} 
		else 
		{
			obj1.GetComponent<Renderer> ().enabled = false;
		}

	}


	
	// Update is called once per frame
	void Update () 
	{
			// Because exitwait clears menuBool itself, this branch replays "exit" and starts
			// another exitwait every frame until the first one destroys the object.
			if (!thegame.menuBool) 
		{
			menuSlide.Play ("exit");
			StartCoroutine("exitwait");
		}
		if (Input.GetMouseButtonDown (0))
		{
			Ray ray;
			RaycastHit hit;
			
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit)) 
			{
				// Hits are matched by name, so any collider that shares obj2's name also toggles
				// the flag.
				if(hit.collider.gameObject.name == obj2.name)
				{
					thegame.flashB = !thegame.flashB;
					if (thegame.flashB)
					{
						obj2.GetComponent<Renderer> ().enabled = true;
                  		} 
					else 
					{
						obj2.GetComponent<Renderer> ().enabled = false;
					}
				}
				if(hit.collider.gameObject.name == obj1.name)
				{
					thegame.vibrateB = !thegame.vibrateB;
					if (thegame.vibrateB)
					{
						obj1.GetComponent<Renderer> ().enabled = true;
					} 
					else 
					{
						obj1.GetComponent<Renderer> ().enabled = false;
					}
				}
				if(hit.collider.gameObject.name == exitObj.name)
				{
					menuSlide.Play ("exit");
					StartCoroutine("exitwait");
				}
			}
		}
	}
	IEnumerator exitwait()
	{

		thegame.menuBool = false;
		yield return new WaitForSeconds (0.5f);
		Destroy (gameObject);
	}

}
