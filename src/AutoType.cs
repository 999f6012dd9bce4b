/*
 * Reveals a GUIText's text letter by letter: Start saves and clears it, then a coroutine appends
 * each character, plays the sound through the object's AudioSource if one is set, and pauses.
 */
using UnityEngine;
using System.Collections;

public class AutoType : MonoBehaviour {

public AudioClip sound;
private string message;
public float letterPause = 0.12f;


	// Use this for initialization
	void Start () {
		message = GetComponent<GUIText>().text;
        GetComponent<GUIText>().text = string.Empty;
		StartCoroutine(TypeText());
	}

    IEnumerator TypeText()
    {
        foreach (char letter in message.ToCharArray())
        {
            GetComponent<GUIText>().text += letter;
            if (sound)
            {
                GetComponent<AudioSource>().PlayOneShot(sound);
            }
            // Each letter waits one frame plus letterPause seconds.
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
    }
}
