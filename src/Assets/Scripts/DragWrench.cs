/*
 * Lets the player drag a wrench onto a pointer marker, then plays a timed screw sequence with no
 * further input. On contact the drag locks, the wrench snaps to the first screw and starts a
 * ping-pong rotation. A chain of Invoke calls, three seconds apart, then moves it through three
 * more screw positions before onComplete swaps in the next tools and removes this component.
 */
using UnityEngine;
[RequireComponent (typeof (BoxCollider))]

public class DragWrench : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Pointer;
	public GameObject Pin;
	public GameObject Retracter;
	public GameObject StarParticle;
	bool iscollide;
	bool isDrag;
	void OnMouseDown()
	{
		if (!iscollide) {
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,  Input.mousePosition.y,0));
			Pointer.transform.localPosition = new Vector3 (-0.13f, 2.13f, 0);
			Pointer.SetActive(true);
			iTween.ScaleTo(gameObject,iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f));
			gameObject.GetComponent<Animator> ().enabled = false;
		}
	}
	void OnMouseUp()
	{
		if (!iscollide) {
			// Releasing before reaching the pointer returns the wrench to its rest spot and idle
			// animation.
			iTween.MoveTo(gameObject,new Vector3(-0.1751425f,-3.81f,0),0.2f);
			iTween.ScaleTo(gameObject,iTween.Hash("x",1,"y",1,"time",0.2f));
			gameObject.GetComponent<Animator> ().enabled = true;
			Pointer.SetActive(false);
		}
	}
	void OnMouseDrag()
	{
		if (isDrag) {
			return;
		}
		
		Vector3 cursorPosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		
		Vector3 cursorPositioninworld = Camera.main.ScreenToWorldPoint (cursorPosition) + offset;
		
		transform.position = cursorPositioninworld;
		
		// Reaching the pointer sets both flags, so drag, press and release do nothing from here
		// on.
		if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (Pointer.GetComponent<BoxCollider> ().bounds)) {
			gameObject.GetComponent<AudioSource>().enabled = true;
			isDrag = true;
			iscollide = true;
			Pointer.SetActive(false);
			Debug.Log("collide");
			gameObject.transform.position = new Vector3(0.67f,1.74f,0);
			iTween.ScaleTo(gameObject,iTween.Hash("x",1f,"y",1f,"time",0.2f));
			StartRotation();
		}
	}

	public void MoveToSecondScrew()
	{
		gameObject.transform.position = new Vector3(0.67f,1.28f,0);
		Invoke ("MoveToThirdScrew", 3);

	}
	public void MoveToThirdScrew()
	{
		gameObject.transform.position = new Vector3(0.15f,1.74f,0);
		Invoke ("MoveToFourthScrew", 3);
		
	}
	public void MoveToFourthScrew()
	{
		gameObject.transform.position = new Vector3(0.15f,1.28f,0);
		Invoke ("onComplete",3);
	}
	public void StartRotation()
	{
		iTween.RotateTo(gameObject,iTween.Hash("z",20,"time",0.5,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		// Invoke looks methods up by name, so the strings in this chain must match the method
		// names; the whole chain takes 12 seconds from contact to onComplete.
		Invoke ("MoveToSecondScrew", 3);
	
	}
	void onComplete()
	{
		gameObject.GetComponent<AudioSource> ().enabled = false;
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		// The ping-pong rotation loops until it is stopped here, so it must end before the wrench
		// slides away.
		iTween.Stop (gameObject, "RotateTo");
		iTween.MoveTo (gameObject, iTween.Hash ("x", -8, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Retracter, iTween.Hash ("x", -8, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Pin, iTween.Hash ("x", 0, "time", 1, "easetype", iTween.EaseType.linear));
		Destroy (gameObject.GetComponent<DragWrench> ());
	}

}
