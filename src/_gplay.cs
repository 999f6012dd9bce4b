/*
 * Connects the game to Google Play Games. It activates the platform, loads the stored
 * "ukupnometkova" total, signs in after one second, relabels the btn_GPlogin button and reports
 * the total to a leaderboard. Setup runs when GooglePLay is called, or from OnEnable while
 * guicontrol.zombiePanelOn is false. Awake sets that flag true just before the first OnEnable on
 * this object, so that first enable skips setup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


using GooglePlayGames;

using GooglePlayGames.BasicApi;



public class _gplay : MonoBehaviour {
	/// <summary>
	/// Total reported as the leaderboard score and saved under the same PlayerPrefs key.
	/// </summary>
	public static int ukupnometkova;

	public void GooglePLay () {
		PlayGamesPlatform.Activate();
		ukupnometkova = PlayerPrefs.GetInt("ukupnometkova");
		StartCoroutine(Pocetna_podesavanja());
		UpdateScore();
		Debug.Log("PROSAO GOOGLE PLAY na poziv");
		

	}
	void Awake(){

		guicontrol.zombiePanelOn = true;
	}

	void OnEnable()
	{


		if(!guicontrol.zombiePanelOn)
		{
			Debug.Log("PROSAO GOOGLE PLAY");
			PlayGamesPlatform.Activate();
			ukupnometkova = PlayerPrefs.GetInt("ukupnometkova");
			StartCoroutine(Pocetna_podesavanja());
			UpdateScore();
		}


	}








	IEnumerator Pocetna_podesavanja()
	{


		yield return new WaitForSeconds(1);
		// success is ignored; the button is redrawn from the authenticated state either way, and
		// the score is reported once signed in.
		Social.localUser.Authenticate ((bool success) => {
			gps_drawGraphic();
			UpdateScore();
		});


	}


	public void gps_login_logoff ()
	{
		if (Social.localUser.authenticated){
			( (PlayGamesPlatform) Social.Active ).SignOut();
		}
		else{
			Social.localUser.Authenticate ((bool success) => {
				gps_drawGraphic();
			});
		}
		// Runs immediately, before any Authenticate callback, so the label is redrawn again once
		// sign-in completes.
		gps_drawGraphic();
	}






	void gps_drawGraphic ()
	{
		if (Social.localUser.authenticated){
			// A missing button or child Text is ignored silently.
			try {GameObject.Find("btn_GPlogin").transform.GetChild(0).GetComponent<Text>().text = "SIGN OUT \n " + Social.localUser.userName;}
			catch (System.Exception e) {}
			
		}
		else{
			try {GameObject.Find("btn_GPlogin").transform.GetChild(0).GetComponent<Text>().text = "SIGN IN";}
			catch (System.Exception e) {}
		}
		StartCoroutine(KeepCheckingAvatar());
	}
	/// <summary>
	/// Polls every 0.5 s, for at most 20 tries over 10 s, because the avatar image can arrive after
	/// sign-in.
	/// </summary>
	IEnumerator KeepCheckingAvatar()
	{
		float secondsOfTrying = 10;
		float secondsPerAttempt = 0.5f;
		while(secondsOfTrying > 0)
		{
			if (Social.localUser.image != null)
			{
				GameObject btn = GameObject.Find("btn_GPlogin");
				if(btn != null)
				{
					btn.GetComponent<Image>().sprite = Sprite.Create (Social.localUser.image, new Rect(0, 0, Social.localUser.image.width, Social.localUser.image.height), new Vector2(0.5f, 0.5f));
				}
				break;
			}
			
			secondsOfTrying -= secondsPerAttempt;
			yield return new WaitForSeconds(secondsPerAttempt);
		}
	}

	void showleaderboard ()
	{
		// Leaderboard calls are skipped in the editor.
		if (Application.isEditor == false){
			PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
			Debug.Log("gps_showLeaderboard");}
	}



	public static void UpdateScore()
	{
		Debug.Log("UpdateScore");
		if (Application.isEditor == false){
			Social.ReportScore(ukupnometkova,"YOUR_LEADERBOARD_ID", (bool success) => {
			});}
		
		// The total is saved locally even when reporting is skipped.
		PlayerPrefs.SetInt("ukupnometkova", ukupnometkova);
		
	}
}
