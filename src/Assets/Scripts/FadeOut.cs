/*
 * Fades a tk2d sprite out: Start sets its alpha to 1, then each frame subtracts 0.05, so it
 * reaches 0 after 20 frames whatever the frame rate.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<tk2dSprite> ().color = new Color (gameObject.GetComponent<tk2dSprite> ().color.r, gameObject.GetComponent<tk2dSprite> ().color.g, gameObject.GetComponent<tk2dSprite> ().color.b, 1f);
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.GetComponent<tk2dSprite> ().color = new Color (gameObject.GetComponent<tk2dSprite> ().color.r, gameObject.GetComponent<tk2dSprite> ().color.g, gameObject.GetComponent<tk2dSprite> ().color.b, gameObject.GetComponent<tk2dSprite> ().color.a - 0.05f);

	}
}
