/*
 * Trigger control that shares static flags with chamber3d. A first click plays its sound, sets
 * backtrig1 and cock and, unless lockSC.locktrig is set, advances guncontrol.metakid one chamber.
 * A second click replays the sound at a lower pitch while cock is set, clears backtrig1 and clears
 * cock 0.5 seconds later. While guncontrol.fireend is false, Update eases the trigger toward 50
 * degrees about Z when backtrig1 is set, otherwise back to 0.
 */
using UnityEngine;
using System.Collections;

public class backtriger : MonoBehaviour {

public AudioSource BTrigerAudio;
	public static bool cock;
	public static bool backtrig1;
	// Use this for initialization
	void Start () 
	{
		backtrig1 = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!guncontrol.fireend) 
		{
			
			if (!backtrig1) 
			{
				neutral ();
			} 
			else 
			{
				triggerstart ();
			}
		}
	}
	public void triggerstart()
	{
		var targetRotation = Quaternion.AngleAxis(50f, Vector3.forward);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 0.4f);
	}

	public void neutral()
	{
		// The Slerp factor sets the return speed: 1 snaps to 0 at once when not cocked, 0.9
		// applies when locked, and 0.19 applies when cocked and unlocked.
		if (!cock) 
		{
			var targetRotation = Quaternion.AngleAxis (0, Vector3.forward);
			transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, 1f);
		}
		else if(lockSC.locktrig)
		{
			var targetRotation = Quaternion.AngleAxis(0f, Vector3.forward);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 0.9f);
		}
		else
		{
			var targetRotation = Quaternion.AngleAxis(0f, Vector3.forward);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 0.19f);
		}
	
	}
	void OnMouseDown()
	{
		// Touching the trigger clears chamber3d.spinTap, which ends any spin running in
		// dragbarell.
		chamber3d.spinTap = false;
		if (!backtrig1)
		{
			BTrigerAudio.pitch = 1f;
			BTrigerAudio.Play();
			backtrig1 = true;
			cock = true;
			// Advances one chamber unless locked, wrapping 60 to the last chamber (60 x bulletnumber),
			// so 120 becomes 60 and 60 becomes 360 on a six-shot.
			if (!lockSC.locktrig)
			{
				if (guncontrol.metakid > 60) 
				{
					guncontrol.metakid -= 60;
				}
				else 
				{
					guncontrol.metakid = 60 * guncontrol.bulletnumber;
				}
			}
		} 
		else 
		{
			if(cock)
			{
				BTrigerAudio.pitch = 0.7f;
				BTrigerAudio.Play();
			}
			if(!cock)
			{
				BTrigerAudio.pitch = 1f;
				BTrigerAudio.Play();
			}
			StartCoroutine("WaitCock");
			backtrig1 = false;
		}
	}
    IEnumerator WaitCock()
    {
        yield return new WaitForSeconds(0.5f);
        cock = false;
    }
}
