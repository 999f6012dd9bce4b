/*
 * Controls one item on the rotating weapon menu. Each frame it eases the item's rotation toward
 * circle degrees about the x axis. It enables the child "go_pro" sprite when the "kupiti"
 * PlayerPrefs value is positive. That check runs once just after Start, then every frame while the
 * static change flag is set. ExecuteInEditMode also makes it run in the editor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

[ExecuteInEditMode]
public class menu_cyl : MonoBehaviour {
	
	float rotateFloat = 0.5f;
	public int broj;
	Animator animator;

	public float circle;


	float xScale;
	float yScale;

	public static bool kupiti;
	string ime = swipeX.pozicija + "";
	int pozz;
	public bool isChecked;

	GameObject nesto;
	public static bool bought;

	public SpriteRenderer UnlockSp;
	public static bool imgChecked;
	public static bool change;

	void Start () {
		imgChecked = false;
		UnlockSp = transform.Find("go_pro").GetComponent<SpriteRenderer>();
		StartCoroutine(CheckImages());
		xScale = transform.localScale.x;
		yScale = transform.localScale.y;
		pozz = swipeX.pozicija;

	}
	
	IEnumerator CheckImages () {

		yield return new WaitForSeconds(0.003f);
		goProImg();
	}

		public void goProImg () {
		
		// If the key is missing, isChecked keeps its serialized value.
		if(PlayerPrefs.HasKey("kupiti")){
			if(PlayerPrefs.GetInt("kupiti")>0){
				isChecked = true;
			}else{
				isChecked = false;
			}
		}
		


		if(isChecked){
				UnlockSp.enabled = true;
		}else{
			UnlockSp.enabled = false;
			}
	}

	void Update () {
		if(change)
		{goProImg();}
		//za rotaciju
		Quaternion realRot = Quaternion.AngleAxis(circle, Vector3.right);

		// A factor of 0.5 closes half the remaining angle each frame: a 40° gap becomes 20°, then
		// 10°.
		transform.rotation  = Quaternion.Slerp(transform.rotation, realRot, rotateFloat);

	}
	



}
