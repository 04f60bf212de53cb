/*
 * Fades this object's UI Image: Start sets the alpha to 1, and Update lowers it by 0.05 each frame
 * while keeping the colour, so it reaches 0 after 20 frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeOutBlood : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		gameObject.GetComponent<Image> ().color = new Color (gameObject.GetComponent<Image> ().color.r, gameObject.GetComponent<Image> ().color.g, gameObject.GetComponent<Image> ().color.b, 1);

	}
	
	// Update is called once per frame
	void Update () 
	{
		gameObject.GetComponent<Image> ().color = new Color (gameObject.GetComponent<Image> ().color.r, gameObject.GetComponent<Image> ().color.g, gameObject.GetComponent<Image> ().color.b, gameObject.GetComponent<Image> ().color.a - 0.05f);
	
	}
}
