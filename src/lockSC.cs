using UnityEngine;

/// <summary>
/// The revolver's cylinder latch: a tap swings the cylinder out; chamber3d's tap swings it back.
/// </summary>
public class lockSC : MonoBehaviour {

	public static bool locktrig;

	void OnMouseDown () {
		locktrig = true;
	}
}
