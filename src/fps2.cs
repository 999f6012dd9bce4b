/*
 * Counts frames in windows of about one second and draws the last count with its frame time in
 * milliseconds; DontDestroyOnLoad keeps it across scene loads.
 */
using UnityEngine;

public class fps2 : MonoBehaviour {

	private float timeA ;
	public int fps;
	public int lastFPS;
	public GUIStyle textStyle;
	
	void Start() {
		timeA = Time.time;
		DontDestroyOnLoad(this);
	}
	
	void Update() {
		if (Time.time - timeA <= 1) {
			fps++;
		} else {
			// Adds one for the frame that closes the window: 59 counted frames shows 60 fps and
			// 16.7 ms.
			lastFPS = fps+1;
			timeA = Time.time;
			fps = 0;
		}
	}
	
	void OnGUI () {
		
		int screenw = Screen.width;
		int screenh = Screen.height;
		GUIStyle style = new GUIStyle();
		
		Rect rect = new Rect(300, 50, screenw, screenh * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = screenh * 5 / 100;
		style.normal.textColor = new Color (0.5f, 1.0f, 0.5f, 1.0f);
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", 1000f / lastFPS, lastFPS);
		GUI.Label(rect, text, style);
	}
}
