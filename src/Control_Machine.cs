/*
 * Holds a single static bool that scripts share; it has no behaviour.
 */
using UnityEngine;

public class Control_Machine : MonoBehaviour {

	public static bool firstRecoil;
}
