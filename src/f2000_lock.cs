/*
 * Four static bools, false at start, that scripts share; no behaviour.
 */
using UnityEngine;

public class f2000_lock : MonoBehaviour {

	public static bool f2000_locked;
	public static bool f2000_semi;
	public static bool f2000_auto;
	public static bool f2000_round;
}
