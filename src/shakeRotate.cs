/*
 * Each frame eases this object's rotation toward an angle of rotate degrees about the z axis.
 * rotate is a static that any code can set. Mirror mode reverses the axis, and slow motion uses a
 * smaller step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class shakeRotate : MonoBehaviour {

	public static float rotate;
    public static float rotateFloat=0.5f;

    void Start () {
	
	}
	
	void Update () {
        // Normal mode covers rotateFloat of the remaining gap per frame, 0.5 by default; slow
        // motion uses 0.05.
        if (!_gameControl.slowmo) {
            if (!_gameControl.mirror)
            {
                Quaternion fromTo = Quaternion.AngleAxis(rotate, Vector3.forward);
                transform.rotation = Quaternion.Slerp(transform.rotation, fromTo, rotateFloat);
            }
            else
            {
                Quaternion fromTo = Quaternion.AngleAxis(rotate, Vector3.back);
                transform.rotation = Quaternion.Slerp(transform.rotation, fromTo, rotateFloat);
            }
        }
        else
        {
            // Rotating about Vector3.back gives the opposite turn, so rotate 30 ends at -30
            // degrees around z.
            Quaternion fromTo = Quaternion.AngleAxis(rotate, _gameControl.mirror ? Vector3.back : Vector3.forward);
            transform.rotation = Quaternion.Slerp(transform.rotation, fromTo, 0.05f);
        }

    }
}
