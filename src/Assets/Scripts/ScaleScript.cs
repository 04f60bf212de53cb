using UnityEngine;

public class ScaleScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
			
			// Pulses between the starting scale and 0.8, 0.5 s each way, forever.
			iTween.ScaleTo(gameObject,iTween.Hash("x",0.8,"y",0.8,"time",0.5,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
