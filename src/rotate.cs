/*
 * Turns player about Z by 35 degrees on a touch swipe that lies over rotateObj, switching between
 * two positions and setting Control.kocnicaOn to match. The hit test casts from the mouse
 * position, and a swipe counts only when its start-to-end distance on one axis exceeds 80 pixels.
 */
using UnityEngine;

public class rotate : MonoBehaviour {

	private bool movedLeft;
	private bool movedRight;

	public Transform player;

	private Vector2 fp;   
	//First touch position
	private Vector2 lp;   
	//Last touch position
	public GameObject rotateObj;

	void Start () {
		// Starts in the left position, so only a right or up swipe acts first.
		movedLeft = true;
		movedRight = false;
	}

	void Update()
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		//Did we touch anything?
		foreach (Touch touch in Input.touches)
		{
			if (Physics.Raycast(ray, out hit) && hit.collider.gameObject.name == rotateObj.name) 
			{
				//Touch began, save position
				if (touch.phase == TouchPhase.Began)
				{
					fp = touch.position;
					lp = touch.position;
				}


				//Touch moved, update last position

				if (touch.phase == TouchPhase.Moved)
				{
					lp = touch.position;
				}

				//Touch ended, compare position
				if (touch.phase == TouchPhase.Ended)
				{
					// x is tested before y, so x wins on a diagonal; lp.y more than 80 above fp.y
					// acts like left, and more than 80 below acts like right.
					if (fp.x - lp.x > 80) //LEFT swipe
					{
						if (movedLeft == false) {
							player.Rotate (0, 0, 35);

							movedLeft = true;
							movedRight = false;
							Control.kocnicaOn = true;
						}
					} else if (fp.x - lp.x < -80) //RIGHT swipe
					{
						if (movedRight == false) {
							player.Rotate (0, 0, -35);
							movedRight = true;
							movedLeft = false;
							Control.kocnicaOn = false;
						}
					} else if (fp.y - lp.y < -80)   //Down swipe
					{
						if (movedLeft == false) {
							player.Rotate (0, 0, 35);

							movedLeft = true;
							movedRight = false;
							Control.kocnicaOn = true;
						}
					} else if (fp.y - lp.y > 80)
					{ //Up swipe
						if (movedRight == false) {
							player.Rotate (0, 0, -35);
							movedRight = true;
							movedLeft = false;
							Control.kocnicaOn = false;

						}
					}

				}



			}
		}
	}
}
