using UnityEngine;

/// <summary>
/// On "Main Camera": its enabled state is the mirror option that the weapons read through
/// Ogled and _gameControl.mirror.
/// </summary>
public class Mirror : MonoBehaviour {

	public static bool Ogled;

	void OnEnable () {
		Ogled = true;
		_gameControl.mirror = true;
	}

	void OnDisable () {
		Ogled = false;
		_gameControl.mirror = false;
	}
}
