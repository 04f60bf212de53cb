/*
 * Scales the first child's x to 1 linearly over three seconds, then iTween's oncomplete hides this
 * whole object.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo (gameObject.transform.GetChild (0).gameObject, iTween.Hash ("x", 1, "time", 3, "easetype", iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","SetLoadingFalse"));
	
	}
	public void  SetLoadingFalse()
	{
		gameObject.SetActive (false);
	}
}
