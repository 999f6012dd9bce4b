using UnityEngine;

/// <summary>
/// On "gui_bullets": the minigun's belt.
/// </summary>
public class bullets_vul : MonoBehaviour {

	public static int Bullets = 500;

	public void dec_bulets () {
		Bullets--;
	}
}
