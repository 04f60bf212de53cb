/*
 * Pulses the sprite's alpha in a loop: isFadein lowers it by Speed each frame until it is below
 * 0.01, then isFadeOut raises it until it is above 0.99, and back again.
 */
using UnityEngine;

public class FadeinOut : MonoBehaviour {
	private bool isFadein=true;
	private bool isFadeOut;
	public float Speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// The step is per frame, so the pulse speed depends on the frame rate; with Speed 0.02 one
	// half-cycle takes about 50 frames.
	if (isFadein) {
			gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r,gameObject.GetComponent<tk2dSprite>().color.g,gameObject.GetComponent<tk2dSprite>().color.b,gameObject.GetComponent<tk2dSprite>().color.a-Speed);
			if(gameObject.GetComponent<tk2dSprite>().color.a<0.01)
			{
				isFadein=false;
				isFadeOut= true;
			}
				}
	if (isFadeOut) {
			gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r,gameObject.GetComponent<tk2dSprite>().color.g,gameObject.GetComponent<tk2dSprite>().color.b,gameObject.GetComponent<tk2dSprite>().color.a+Speed);
			if(gameObject.GetComponent<tk2dSprite>().color.a>0.99)
			{
				isFadein=true;
				isFadeOut= false;
			}
		}
	}
}
