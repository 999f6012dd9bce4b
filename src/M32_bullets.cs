using UnityEngine;

/// <summary>
/// Rounds left in the grenade launcher's six chambers.
/// </summary>
public class M32_bullets : MonoBehaviour {

	public static int Bullets = 6;
}
