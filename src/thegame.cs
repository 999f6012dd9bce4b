using UnityEngine;

/// <summary>
/// Shared state of the revolver game's screens.
/// </summary>
public class thegame : MonoBehaviour {

	/// <summary>The flash and vibrate options, the ones the guns read as _gameControl.flash and .vibrate.</summary>
	public static bool flashB { get { return _gameControl.flash; } set { _gameControl.flash = value; } }
	public static bool vibrateB { get { return _gameControl.vibrate; } set { _gameControl.vibrate = value; } }
	public static bool menuBool;
	public static bool loaded;
	public static bool runonce;
	public static int menuInt;
	public static int sceneInt;
}
