/*
 * Sets the static purchase flags at startup. isbought becomes true when "kupiti" is negative or
 * when "kupljenaAplikacija" is positive; the latter also sets detectSwipe.kupljenaApp.
 */
using UnityEngine;

public class _buysetup : MonoBehaviour {

	public static bool isbought;

	void Start () {
		// Without this key, isbought keeps whatever static value it already had.
		if(PlayerPrefs.HasKey("kupiti")){
			if(PlayerPrefs.GetInt("kupiti")<0){
				isbought = true;
			}else{
				isbought = false;
			}
		}

		if(PlayerPrefs.HasKey("kupljenaAplikacija")){
			if(PlayerPrefs.GetInt("kupljenaAplikacija")>0){
				detectSwipe.kupljenaApp = true;
			}else{
				detectSwipe.kupljenaApp = false;
			}
		}else {
			detectSwipe.kupljenaApp = false;
		}
			
		if(detectSwipe.kupljenaApp){
			isbought = true;
		}

	}

}
