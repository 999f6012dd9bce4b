using UnityEngine;

/// <summary>
/// Shared state of the revolver game's screens.
/// </summary>
public class thegame : MonoBehaviour {

	public static bool flashB;
	public static bool vibrateB;
	public static bool menuBool;
	public static bool loaded;
	public static bool runonce;
	public static int menuInt;
	public static int sceneInt;
}
