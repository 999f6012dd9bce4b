/*
 * Opens the link text that _banner last stored, and tags its own object "banner".
 */
using UnityEngine;
using UnityEngine.UI;
public class _bannerURL : MonoBehaviour {

	void Start () {
	this.gameObject.tag = "banner";
	}
	public void openHere()
	{
		Application.OpenURL(_banner.currentUrl);
		Debug.LogWarning( _banner.currentUrl);
	}

}
