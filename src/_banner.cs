/*
 * Shows a rotating image banner whose PNGs and link text come from a server and are cached on
 * disk. Start compares today's day of month with the stored "Last" day. If they differ, getTxt
 * clears the cache through DELETEALL and reads the .txt link. DownloadImg and SaveImg then loop,
 * saving Com1.png, Com2.png and so on and raising maxNum, until a download fails. If the days
 * match, carousel cycles the cached files. PlayerPrefs keys "Last", "Links" and "maxNu" carry the
 * state between runs, and the banners stay hidden whenever nothing is being shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System.IO;

public class _banner : MonoBehaviour {
#region Variables macroscopales
	/// <summary>
	/// When true, Start only runs DELETEALL, which clears the cached files and stored keys; no
	/// download or carousel starts.
	/// </summary>
	public bool DebugOn;
	/// <summary>
	/// These four fields build both server names: URL_LOCATION/PACKAGE_NAME.SIZE.MARKET_NAME.txt
	/// for the link, and the same stem plus _n.png for image n.
	/// </summary>
	public string PACKAGE_NAME;
	public string URL_LOCATION;
	public string SIZE;
	public string MARKET_NAME;
	
#endregion
	
#region Variables auxiliares
	private string textFromServerFile;

	/// <summary>
	/// Count of cached images Com1..ComN, persisted as "maxNu"; 0 means there is nothing to show.
	/// </summary>
	int maxNum; 
	int LastUpdate; 
	int curUpdate;
	/// <summary>
	/// Index of the next image to download and the file number it is saved under; this class only
	/// ever increments it.
	/// </summary>
	private int Num =1;
	/// <summary>
	/// Index of the image the carousel loads next; it wraps to 1 once it passes maxNum.
	/// </summary>
	private int currentNum=1;
	/// <summary>
	/// Static so _bannerURL can open it; it holds the body of the server .txt file, or " " after
	/// DELETEALL.
	/// </summary>
	public static string currentUrl; 
	
	public Material UrlMat; 
	public GameObject [] banners;
	Texture2D texture ;
	public float SlideShowPause;
#endregion   

#region Main
	void Start () {
		disableBanner();
		// Only the day of month is compared, so a launch on the 5th after a last update on the 5th
		// of an earlier month counts as already updated.
		curUpdate = System.DateTime.Now.Day; //DANASJNJI DAN
		LastUpdate = PlayerPrefs.GetInt("Last"); //KAD JE BILO ZADNJE AZURIRANJE (UCITAJ SAVE) 
		currentUrl = PlayerPrefs.GetString("Links"); //UCITAJ LINK
		Debug.LogWarning(curUpdate +" || "+ LastUpdate+"||"+currentUrl);

		if(!DebugOn){
			if( LastUpdate !=curUpdate){ //AZURIRAJ BANNER KOJI SE CUVA I VERZIJU
				maxNum =0; 
				StartCoroutine("getTxt");
			}else{ // SKLADISTENI IMADZ SU AZURIRANI ZAPOCNI PRIKAZIVANJE
				Debug.LogWarning("IS UPDATED");
				 maxNum = PlayerPrefs.GetInt("maxNu");
				StartCoroutine("carousel");
			}
		} else {
			StartCoroutine("DELETEALL");
			maxNum =0;
			curUpdate++;
		}
	}


		
	#endregion
	
	#region download
	IEnumerator DownloadImg()
	{

			// For example, Num 3 requests the stem followed by _3.png.
			string url =  URL_LOCATION + "/" +PACKAGE_NAME +"."+SIZE+"."+MARKET_NAME+"_"+Num+".png" ;  
			Texture2D texture = new Texture2D(1, 1);

			WWW www = new WWW(url);
				
			
			yield return www;
			if(www.error == null){
				
				// A successful download is saved, and SaveImg then starts the next download.
				www.LoadImageIntoTexture(texture);
				StartCoroutine(SaveImg( texture )); // Then call the slave routine
				
			}else{
			
				
				// The first failed download ends the series and marks today as updated; with no
				// image saved (maxNum 0) the banner stays hidden.
				LastUpdate = System.DateTime.Now.Day;
				PlayerPrefs.SetInt("Last" , LastUpdate);
				Debug.LogWarning(PlayerPrefs.GetInt("Last")+" ||"+ LastUpdate+"||"+maxNum);
				Debug.Log("WWW Error: " + www.error);


				if(maxNum != 0)
				{
					StartCoroutine("carousel");
				}else{
					 disableBanner();
				}
			}
				
		
	}
	
	IEnumerator SaveImg( Texture2D texture )
	{
		yield return new WaitForEndOfFrame();
		
		// encode texture into PNG
		byte[]  dataToSave = texture.EncodeToPNG();
	
		// save our test texture to disk
		 string destination = System.IO.Path.Combine(Application.persistentDataPath,"Com"+Num+".png");
		// A failed write is ignored, and Num and maxNum still advance.
		try{
		File.WriteAllBytes(destination, dataToSave);
		}catch{}
		Debug.LogWarning("SAVE"+destination);
		Num++;
		maxNum++;
		PlayerPrefs.SetInt("maxNu", maxNum);
		PlayerPrefs.Save();
		// Starts the next DownloadImg, so DownloadImg and SaveImg chain until a URL returns an
		// error.
		getThemAll();
		
	}
	void getThemAll(){
		StartCoroutine(DownloadImg());
	}
	#endregion
	
	#region carousel
	IEnumerator carousel()
	{

		// With maxNum 3, the carousel shows 1, 2, 3 and then 1 again.
		if(currentNum > maxNum) { 
			currentNum = 1; 
		} 
		string path = "file:" +Application.persistentDataPath + "/Com"+currentNum+".png"; 

		WWW www = new WWW(path); 
		yield return www;
		if(www.error == null){
		 enableBanner();
			UrlMat.mainTexture = www.texture; // Assign that texure to the material. 
			currentNum++; 
		}
		else{ 
			Debug.LogWarning("WWW Error: " +www.error); 
			// A missing or unreadable file restarts the cycle at image 1.
			currentNum=1;

		}    
		// Each image is shown for SlideShowPause seconds, then hidden, before the coroutine
		// restarts itself indefinitely.
		yield return new WaitForSeconds(SlideShowPause); 
		disableBanner();
		Debug.LogWarning("Next ");
		StartCoroutine("carousel");
	
	}
	IEnumerator getTxt()
	{
		// Waits for DELETEALL so old files are gone before new ones are numbered from Num.
		// DELETEALL also zeroes "Last" and "maxNu".
		yield return StartCoroutine("DELETEALL");
		string urlTxt = URL_LOCATION+"/"+PACKAGE_NAME+"."+SIZE+"."+MARKET_NAME+".txt";
		Debug.LogWarning(urlTxt);
		WWW www = new WWW(urlTxt);
		yield return www;
		Debug.LogWarning(www.text);
		if(www.error==null){
			currentUrl = www.text;
			PlayerPrefs.SetString("Links", www.text);
			// A body of exactly "DELETE" only clears the cache; any other body is stored as the
			// link, and the image downloads begin.
			switch(currentUrl){
			case "DELETE":
				StartCoroutine("DELETEALL");
				break;
			default:
				StartCoroutine("DownloadImg");
				break;

			}
		}else{
			// "Last" is left unchanged here, so the next Start tries the refresh again.
			Debug.LogWarning("NO TXT FILE FOUND :" + urlTxt);
			maxNum =0;
			disableBanner();
		}

	}

	void disableBanner(){
		foreach(GameObject go in banners){
			go.SetActive(false);
		}
	}
	void enableBanner(){
		foreach(GameObject go in banners){
			go.SetActive(true);
		}
	}
	int num;
	bool finished;

	/// <summary>
	/// Probes Com1, Com2 and so on by loading each file, deletes every one that loads, and stops at
	/// the first that fails; files after a gap in the numbering remain.
	/// </summary>
	IEnumerator DELETEALL()
	{
		disableBanner();
		num =1;
		finished = false;

		while(!finished){

			string path = "file:" +Application.persistentDataPath + "/Com"+num+".png"; 
	
			WWW www = new WWW(path); 
			yield return www;
			if(www.error == null){
				
				
				string destination = Path.Combine(Application.persistentDataPath,"Com"+num+".png");
					File.Delete(destination);
				num++;
				
			}
			else{
				finished = true;
				Debug.LogWarning("DELLETED ALL "+ www.error);
				
			}    
		}

		
		currentUrl = " ";
		PlayerPrefs.SetString("Links", currentUrl);
		LastUpdate =0;
		PlayerPrefs.SetInt("Last" , LastUpdate);
		maxNum =0;
		PlayerPrefs.SetInt("maxNu", maxNum);
		PlayerPrefs.Save();
		Debug.LogWarning("DELLETEDALL");

	}
	#endregion
}
