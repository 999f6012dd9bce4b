/*
 * Shell casing that mirrors its x scale with _gameControl.mirror and clears Control.cauraOff. If
 * Control.stuck is unset, it plays one of three random animations plus a delayed sound. Otherwise
 * it plays Stuck and flags itself so Update destroys it once Control.stuck clears.
 */
using UnityEngine;
using System.Collections;

public class caura : MonoBehaviour
{
	// Use this for initialization

	public int randomNum = 3;

	void Start ()
	{
		if (_gameControl.mirror) {
			this.transform.localScale = new Vector3 (-1, 1, 1);
		} else {
			this.transform.localScale = new Vector3 (1, 1, 1);
		}
		Control.cauraOff = false;

		animacija = GetComponent<Animator> ();

		if (Control.stuck != true) {

			StartCoroutine ("cauraWait");


			// Integer Random.Range excludes its upper bound, so this yields 1, 2 or 3.
			randomNum = Random.Range (1, 4);

			switch (randomNum) {
				case 1:
					animacija.Play ("caura");
					break;

				case 2:
					animacija.Play ("caura2");
					break;

				case 3:
					animacija.Play ("caura3");
					break;

				default:
					animacija.Play ("caura");
					break;
			}
		

		} else {
			
			animacija.Play ("Stuck");
			yes = true;
		}

	}

	IEnumerator cauraWait ()
	{
		// Pitch is set before the 0.6 s wait, so slow motion halves the sound's pitch.
		if (_gameControl.slowmo) {
			
			GetComponent<AudioSource> ().pitch = .5f;
		} else {
			GetComponent<AudioSource> ().pitch = 1f;

		}	
		yield return new WaitForSeconds (.6f);
		GetComponent<AudioSource> ().Play ();
	}

	bool yes;

	Animator animacija;

	AudioSource Shell;

	AudioSource Shell1;

	AudioSource Shell2;

	AudioSource Shell3;

	// Update is called once per frame
	void Update ()
	{
		if (Control.stuck != true) {
			if (yes) {
				yes = false;
				Destroy (this.gameObject);
			}
		}
	}
}
