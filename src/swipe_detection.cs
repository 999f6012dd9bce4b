//PRIMER ZA SWIPE UP I DOWN

using UnityEngine;

public class swipe_detection : MonoBehaviour
{
	public float minSwipeDistY;
	public float minSwipeDistX;
	private Vector2 startPos;
	
	void Update()
	{
		if (Input.touchCount > 0)	{
			// Only the first touch is read: Began stores its start point, and Ended compares the
			// end point with it on each axis separately.
			Touch touch = Input.touches[0];
			switch (touch.phase)
			{
			case TouchPhase.Began:
				startPos = touch.position;
				break;
			case TouchPhase.Ended:
				// Each distance is the absolute difference on one axis, so a diagonal swipe can
				// pass both thresholds and play two clips on one release. For example, from (0, 0)
				// to (80, 120) with both minimums at 50 plays kocnicaOff for up and then kocnica
				// for right.
				float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;
				if (swipeDistVertical > minSwipeDistY)	{
					float swipeValue = Mathf.Sign(touch.position.y - startPos.y);
					if (swipeValue > 0)
					{
						Debug.Log("up swipe");
						GetComponent<Animator>().Play("kocnicaOff");
					}
					else if (swipeValue < 0)
					{
						Debug.Log("down swipe");
						GetComponent<Animator>().Play("kocnica");
					}
				}
				float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
				if (swipeDistHorizontal > minSwipeDistX)
				{
					float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
					if (swipeValue > 0)
					{
						Debug.Log("MoveRight");
						GetComponent<Animator>().Play("kocnica");
					}
					else if (swipeValue < 0)
					{
						Debug.Log("MoveLeft");
						GetComponent<Animator>().Play("kocnicaOff");
					}
				}
				break;
			}
		}
	}
}
