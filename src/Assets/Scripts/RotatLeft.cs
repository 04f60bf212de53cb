/*
 * Spins the object in two half-turn tweens that call each other: Start turns to 180, and Rotation
 * turns to 360 and then re-runs Start. From the second pass on, Start first drops the object 0.7
 * units and sets its z to 0.
 */
using UnityEngine;

public class RotatLeft : MonoBehaviour {
		bool isMove;

	// Use this for initialization
	void Start () {
			if (isMove) {
					gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - 0.7f, 0);
			}
		iTween.RotateTo(gameObject,iTween.Hash("z",180,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.none,"oncompletetarget",gameObject,"oncomplete","Rotation"));
	
	}
	public void Rotation()
	{
		isMove = true;
		iTween.RotateTo(gameObject,iTween.Hash("z",360,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.none,"oncompletetarget",gameObject,"oncomplete","Start"));
	}


	// Update is called once per frame
	void Update () {
	
	}
}
