using UnityEngine;

public class SceneMinus : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// A click on this object's collider sets thegame.menuInt to 2.
    /// </summary>
    void OnMouseDown()
    {
        thegame.menuInt = 2;
    }

    void ShootingRange()
    {
    }
}
