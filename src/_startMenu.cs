/*
 * Start caches two AudioSources by object name and plays the menu sound after a 0.3 s delay.
 * Pressing this collider swaps the HandGunsButtOn sprite to S1, and releasing it swaps back to S0.
 */
using UnityEngine;
using System.Collections;

public class _startMenu : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

		OnMenuSwitch = GameObject.Find ("ClipAudio").GetComponent<AudioSource> ();
		OnStartSound = GameObject.Find ("MenuAudio").GetComponent<AudioSource> ();
		StartCoroutine ("FirstSound");

	}



	IEnumerator FirstSound ()
	{
		yield return new WaitForSeconds (.3f);
		
		OnStartSound.Play ();



	}

	public GameObject weapons;

	public GameObject MeniRotate;

	AudioSource OnMenuSwitch;

	AudioSource OnStartSound;


	public Sprite S0;

	public Sprite S1;


	void OnMouseDown ()
	{
		GameObject.Find ("HandGunsButtOn").GetComponent<SpriteRenderer> ().sprite = S1;
		Debug.Log ("down");
	}

	void OnMouseUp ()
	{
		GameObject.Find ("HandGunsButtOn").GetComponent<SpriteRenderer> ().sprite = S0;
		Debug.Log ("UP");
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonUp (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit2;
			
			// Any mouse release is raycast, not just one over this object.
			if (Physics.Raycast (ray, out hit2)) {

				
				if (!guicontrol.infoOn) {

					if (!guicontrol.zombiePanelOn) {
						// The hit is matched by name, so any collider whose object shares weapons'
						// name also counts.
						if (hit2.collider.gameObject.name == weapons.name) {
							if (!guicontrol.moreGamesActive) {
								
								_gameControl.revoBool = false;						
								// _gameControl.Update sees menuInt change and starts loading;
								// revoBool false lets loading build MeniRotate rather than
								// resetting menuInt to 0.
								_gameControl.menuInt = 1;
								
								
								OnMenuSwitch.Play ();
								GameObject.Find ("HandGunsButtOn").GetComponent<SpriteRenderer> ().sprite = S1;
							}
						}
					}
				}
			}
		}
	}
}
