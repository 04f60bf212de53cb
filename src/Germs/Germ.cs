/*
 * Wanders a germ inside a box read from the xMin, xMax, yMin and yMax marker objects, and takes
 * damage from objects tagged "Fire". Each frame moves it by a fixed step (x, y). Crossing a bound
 * flips that step component back inward, and a full second without a bounce picks a new random
 * step. Each hit shrinks the first child's x scale by 0.1. At 0.1 or less the germ hides, shows
 * its third child, leaves the MiniGame list and is destroyed after a second, and the last germ to
 * die ends the game.
 */
using UnityEngine;

public class Germ : MonoBehaviour {
	
	private float xMax;
	private float yMax;
	private float xMin;
	private float yMin;
	private float x;
	private float y;
	private float tiempo;
	private float angulo;

	public float velocidadMax = 0.05f;

	MiniGame objScript;

	void Start () {
		objScript = FindObjectOfType(typeof(MiniGame)) as MiniGame;
		// The bounds are read only if all four markers exist. Otherwise they stay 0 and the germ
		// is pushed back toward the origin every frame.
		if(GameObject.Find("xMax") != null && GameObject.Find("yMax") != null && GameObject.Find("xMin") != null && GameObject.Find("yMin") != null)
		{
			xMax = GameObject.Find("xMax").transform.localPosition.x;
			yMax = GameObject.Find("yMax").transform.localPosition.y;
			xMin = GameObject.Find("xMin").transform.localPosition.x;
			yMin = GameObject.Find("yMin").transform.localPosition.y;
		}
		
		// Each step component lies in [-velocidadMax, velocidadMax] units per frame, with no
		// deltaTime scaling.
		x = Random.Range(-velocidadMax,velocidadMax);
		y = Random.Range(-velocidadMax,velocidadMax);
		angulo = (Mathf.Atan2(x,y) * Mathf.Rad2Deg) + 90;
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Fire")
		{
			// The glass effect uses the germ's local position as its world position and is removed
			// after 0.7 seconds. The fire object is destroyed so it hits only once.
			GameObject instance = Instantiate(objScript.glassEffect,this.gameObject.transform.localPosition, Quaternion.identity) as GameObject;
			Destroy (instance, 0.7f);
			Destroy(other.gameObject);
			gameObject.transform.GetChild(0).gameObject.transform.localScale = new Vector3(gameObject.transform.GetChild(0).gameObject.transform.localScale.x - 0.1f, gameObject.transform.GetChild(0).gameObject.transform.localScale.y, gameObject.transform.GetChild(0).gameObject.transform.localScale.z);
			this.gameObject.GetComponent<AudioSource> ().Play ();
		}

		// Checked on every trigger entry, not only hits from fire. A child x scale of 1 dies after
		// about nine hits.
		if(gameObject.transform.GetChild(0).gameObject.transform.localScale.x <= 0.1)
		{
			// Turning off the collider stops further triggers, and disabling this script stops its
			// movement during the one-second destroy delay.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<Renderer>().enabled = false;
			gameObject.transform.GetChild(2).gameObject.GetComponent<Renderer>().enabled = true;
			objScript.currentGerms.Remove(gameObject);
			Destroy(gameObject,1.0f);
			gameObject.GetComponent<Germ> ().enabled = false;
			// Only the germ that empties the list reports completion.
			if(objScript.currentGerms.Count == 0)
			{
				objScript.gameComplete(1);
			}
		}
	}

	// Update is called once per frame
	void Update () {
		tiempo += Time.deltaTime;
		// Each bound check draws a new step pointing back inside and resets the timer, so a random
		// direction change waits a full second after the last bounce.
		if(this.transform.localPosition.x > xMax){
			x = Random.Range(-velocidadMax,0.0f);
			angulo = (Mathf.Atan2(x,y) * Mathf.Rad2Deg) + 90;
			tiempo = 0;
		}
		if(this.transform.localPosition.x < xMin){
			x = Random.Range(0.0f,velocidadMax);
			angulo = (Mathf.Atan2(x,y) * Mathf.Rad2Deg) + 90;
			tiempo = 0;
		}
		
		if(this.transform.localPosition.y > yMax){
			y = Random.Range(-velocidadMax,0.0f);
			angulo = (Mathf.Atan2(x,y) * Mathf.Rad2Deg) + 90;
			tiempo = 0;
		}
		if(this.transform.localPosition.y < yMin){
			y = Random.Range(0.0f,velocidadMax);
			angulo = (Mathf.Atan2(x,y) * Mathf.Rad2Deg) + 90;
			tiempo = 0;
		}	
		
		if(tiempo > 1.0f){
			x = Random.Range(-velocidadMax,velocidadMax);
			y = Random.Range(-velocidadMax,velocidadMax);
			angulo = (Mathf.Atan2(x,y) * Mathf.Rad2Deg) + 90;
			tiempo = 0;
		}

		this.transform.localPosition = new Vector3(this.transform.localPosition.x +x,this.transform.localPosition.y +y,this.transform.localPosition.z);
	}
}
