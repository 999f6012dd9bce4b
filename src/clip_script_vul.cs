using UnityEngine;

/// <summary>
/// Whether the minigun's ammo box is on.
/// </summary>
public class clip_script_vul : MonoBehaviour {

	public static bool clip = true;
}
