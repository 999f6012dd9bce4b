/*
 * Sets this object's x scale to -1 when _gameControl.mirror is set, otherwise to 1.
 */
using UnityEngine;

public class fire : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if (_gameControl.mirror) {
			this.transform.localScale = new Vector3 (-1, 1, 1);
		} else {
			this.transform.localScale = new Vector3 (1, 1, 1);
		}
		
	}
}
