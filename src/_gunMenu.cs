/*
 * Keeps the shared _gameControl.gunNum within 1..elements. gunPlus and gunMinus step it with
 * wraparound and record the direction in right, and Update wraps any out-of-range value set
 * elsewhere.
 */
using UnityEngine;

public class _gunMenu : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}

	int rand;

	// Update is called once per frame
	void Update ()
	{
		if (_gameControl.gunNum < 1) {
			_gameControl.gunNum = elements;
		}

		if (_gameControl.gunNum > elements) {
			_gameControl.gunNum = 1;
		}
	}

	public int elements;

	public static bool right;

	public void gunPlus ()
	{
		right = true;

		// With elements 5, gunNum 5 wraps to 1.
		if (_gameControl.gunNum < elements) {
			_gameControl.gunNum++;
		} else {
			_gameControl.gunNum = 1;
		}
	}

	bool firstTime;

	public void gunMinus ()
	{
		right	 = false;
		if (_gameControl.gunNum > 1) {
			_gameControl.gunNum--;
		} else {
			_gameControl.gunNum = elements;
		}
	}
}
