/*
 * Shows one numbered gun sprite and its text, driven by the shared _gameControl.gunNum. Each frame
 * it shows the text when NumObj matches and hides it otherwise. When gunNum changes, the matching
 * item plays an entry animation, the two neighbours play exit animations and hide after 0.2 s, and
 * all other items hide at once. Clicking, unless guicontrol.settingsBool is set, plays a sound and
 * after 0.25 s sets _gameControl.menuInt to 3 and load to false.
 */
using UnityEngine;
using System.Collections;

public class thisObj : MonoBehaviour {

	AudioSource OnMenuSwitch;
	public AudioClip sound;
	private string message;
	public int NumObj; 
	GameObject nameObj; 
	int lastGunNum;
	public GameObject TextObj; 
	public float letterPause = 0.12f;
	Animator animObj;
	Animator TextObjA;
	// Use this for initialization
	void Start () {

		GetComponent<SpriteRenderer>().enabled = false;

		animObj = GetComponent<Animator> ();
		OnMenuSwitch = GameObject.Find ("ClipAudio").GetComponent<AudioSource> ();

		TextObjA = TextObj.GetComponent<Animator> ();

	}
	
	// Update is called once per frame
	void Update () {

		if(_gameControl.gunNum == NumObj){
			GetComponent<SpriteRenderer> ().enabled = true;
			TextObj.SetActive(true);
		} else {
			TextObjA.Play("txtiddle");
			TextObj.SetActive(false);
		}


		// lastGunNum holds the last gunNum handled, so transitions run once per change. It starts at
		// 0, so a gunNum of 0 at start runs no transition.
		if(_gameControl.gunNum != lastGunNum)
		{
			thisObjStart();
		}
	}



	void thisObjStart () {
		lastGunNum = _gameControl.gunNum;


		if(_gameControl.gunNum == NumObj){
			GetComponent<SpriteRenderer> ().enabled = true;
			// _gunMenu.right picks the "in" animation; otherwise "enter" plays.
			if(_gunMenu.right){
				animObj.Play("in");
			} else {
				animObj.Play("enter");
			}

			StartCoroutine ("textWait");
		} else {

			// With gunNum 4, item 5 plays "exit" and item 3 plays "out".
			if(NumObj ==_gameControl.gunNum +1){
				animObj.Play("exit");
				StartCoroutine ("inWait");
			}
			if(NumObj ==_gameControl.gunNum -1){
				animObj.Play("out");
				StartCoroutine ("inWait");
			}

			if(NumObj !=_gameControl.gunNum && NumObj != _gameControl.gunNum +1 && NumObj != _gameControl.gunNum -1)
			{
				GetComponent<SpriteRenderer>().enabled = false;
			}
		}

	}


	void OnMouseDown()
	{
		if(!guicontrol.settingsBool)
		{
			OnMenuSwitch.Play ();

			StartCoroutine ("down");
		}
	}
	IEnumerator down () {
		//Play animations
		animObj.Play("down");
		yield return new WaitForSeconds(0.25f);
		_gameControl.menuInt =3;
		_gameControl. load = false;
	}

	IEnumerator waitOut () {
		yield return new WaitForSeconds(0.1f);

		GetComponent<SpriteRenderer>().enabled = false;
	}

	IEnumerator inWait () {
		yield return new WaitForSeconds(0.2f);
		
		GetComponent<SpriteRenderer>().enabled = false;
	}



	/// <summary>
	/// Appends message one letter at a time and waits one frame plus letterPause per letter; at
	/// 0.12 s, 10 letters take over 1.2 s.
	/// </summary>
	IEnumerator TypeText() {
		TextObj.SetActive (true);
		foreach (char letter in message.ToCharArray())
		{
			TextObj.GetComponent<TextMesh>().text += letter;
			if (sound)
				GetComponent<AudioSource>().PlayOneShot(sound);
			yield return 0;
			yield return new WaitForSeconds(letterPause);
		}
	}

	IEnumerator textWait () {
		yield return new WaitForSeconds(0.5f);

		TextObjA.Play ("txtanim");
	}
		

}
