/*
 * Cylinder that eases about X toward guncontrol.metakid minus 60 degrees each frame. Clicking it
 * while lockSC.locktrig is clear toggles spinTap and runs dragbarell, which steps metakid back one
 * chamber per tick until spinTap is cleared or the steps run out. Clicking while locked plays
 * BurenceZat and releases the lock.
 */
using UnityEngine;
using System.Collections;

public class chamber3d : MonoBehaviour {
	public AudioSource BurenceZat;
	public AudioSource Spin1;
	public AudioSource Spin2;
	public static bool spinTap;
	float rotateBure;
	
	/// <summary>
	/// Spinning also reads this as its Slerp factor; dragbarell raises it from 0.2 to 0.3.
	/// </summary>
	public static float rotateFloat = 0;
	// Use this for initialization
	void Start () 
	{
		rotateFloat = 0.2f;
		spinTap = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		rotateBure = guncontrol.metakid - 60;

		RotateBure ();
	}
	public void RotateBure()
	{
		var targetRotation = Quaternion.AngleAxis(rotateBure, Vector3.right);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotateFloat);
	}
	void OnMouseDown()
	{
		if (!lockSC.locktrig) 
		{
			spinTap = !spinTap;

			StartCoroutine ("dragbarell");
		}
		else
		{
			BurenceZat.Play();
			lockSC.locktrig = false;
			// Releasing the lock plays its sound and moves the cylinder back one chamber, from the
			// last chamber to the first.
			guncontrol.metakid = guncontrol.metakid % (60 * guncontrol.bulletnumber) + 60;
		}
	}
	IEnumerator dragbarell() {
		rotateFloat = 0.3f;
		// Integer Random.Range excludes its maximum, so rand is 1 to 5. The plain spin takes 24 −
		// rand steps (19 to 23) 0.061 s apart; the spin with backtrig1 set takes 36 − rand steps
		// (31 to 35) 0.04 s apart.
		int rand = Random.Range (1, 6);
		if (!backtriger.backtrig1) {
			for(int i=rand;i<24;i++)
			{
				if(spinTap)
				{
					if(!Spin1.isPlaying)
					{
						Spin1.Play();
						vib();
					}
					
					// Keeps metakid within 60 to the last chamber (60 x bulletnumber) in steps of 60.
					if(guncontrol.metakid <= 60)
					{
						guncontrol.metakid = 60 * guncontrol.bulletnumber;
					}
					else
					{
						guncontrol.metakid -= 60;
					}
					
					yield return new WaitForSeconds (0.061f);
				}
				else
				{
					break;
				}
				
				// Clearing spinTap after the last step lets the next tap start a new spin rather
				// than toggle it off.
				if (i==23)
				{
					spinTap=false;
				}
			}
		}
		else
		{
			for(int i=rand;i<36;i++)
			{
				if(spinTap)
				{
					Spin2.Play();
					vib();
					
					if(guncontrol.metakid <= 60)
					{
						guncontrol.metakid = 60 * guncontrol.bulletnumber;
					}
					else
					{
						guncontrol.metakid -= 60;
					}
					
					yield return new WaitForSeconds (0.04f);
				}
				else
				{
					break;
				}
				
				if (i==35)
				{
					spinTap=false;
				}
			}
		}
	}
	public void vib()
	{
		if (_gameControl.vibrate) 
		{
			Debug.Log ("vibCH2");
			if (!Application.isEditor) 
			{
				using (AndroidJavaClass class1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject obj1 = class1.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						obj1.Call("Vibrate", new object[]{"2"});
					}
				}
			}
				
			}
	}
}
