using UnityEngine;
using UnityEngine.UI;





public class count : MonoBehaviour
{
	public static int brojMetkova;

	public static int brojMaxMetkova;

	Text txt;

	/// <summary>
	/// No bounds are kept here; callers must keep brojMetkova within 0..brojMaxMetkova.
	/// </summary>
	public static void incBull ()
	{

		brojMetkova ++;

	}

	public static void decBull ()
	{

		brojMetkova --;


	}
	// Use this for initialization
	void Start ()
	{
		txt = this.gameObject.GetComponent<Text> ();
	}
	// Update is called once per frame
	void Update ()
	{
		// Rebuilt every frame, e.g. "5/7".
		txt.text = brojMetkova + "/" + brojMaxMetkova;	
		
	}
}
