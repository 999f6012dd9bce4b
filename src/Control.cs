using UnityEngine;

/// <summary>
/// Shared state of the pistol controller.
/// </summary>
public class Control : MonoBehaviour {

	public static bool stuck;
	public static bool cauraOff;
	public static bool kocnicaOn;
	public static bool rafalBo;
	public static bool firstRecoil;
	public static bool repetirOn;
	public static bool dugmeOn;
	public static bool zadnjiMetak;
	public static bool okidacOn;
	public static int brojmetkova;
	/// <summary>
	/// Seconds between burst shots: 0.07 fast, 0.15 normal, 0.25 slow.
	/// </summary>
	public static float rafalFloat = 0.15f;
}
