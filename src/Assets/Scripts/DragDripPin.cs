/*
 * Drags a pin until pincollider meets a Pointer. It then locks the pin at (-1.928, -3) and slides
 * DripStand to x -2.78. Four seconds later onComplete moves the pin and DripStand off screen and
 * brings OxygenMask to x 0.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragDripPin : MonoBehaviour
{
	Vector3 screenPoint;
	Vector3 offset;
	public GameObject DripStand;
	public GameObject pincollider;
	public GameObject Pointer;
	public GameObject OxygenMask;
	public GameObject StarParticle;

	private bool isDrag;
	private bool iscollide;

	void OnMouseDown()
	{
		if (!iscollide)
		{
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			// The Pointer shares its x with the spot where the pin is locked on a hit.
			Pointer.transform.position = new Vector3(-1.928f, -1.92937f, 0f);
			Pointer.SetActive(true);
			gameObject.GetComponent<Animator>().enabled=false;
		}
	}

	void OnMouseUp()
	{
		if (!iscollide)
		{
			// A release without a hit returns the pin to its rest spot in 0.2 s.
			iTween.MoveTo(gameObject, new Vector3(-0.1751425f, -3.81f, 0f), 0.2f);
			gameObject.GetComponent<Animator>().enabled=true;
			Pointer.SetActive(false);
		}
	}

	void OnMouseDrag()
	{
		if (isDrag) {
			return;
		}
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;
		if (pincollider.GetComponent<BoxCollider> ().bounds.Intersects (
			Pointer.GetComponent<BoxCollider> ().bounds)) {
			isDrag = true;
			iscollide = true;
			Pointer.SetActive(false);
			Debug.Log ("collide");
			gameObject.transform.position=new Vector3(-1.928f,-3f,0f);
			iTween.MoveTo(DripStand,iTween.Hash("x", -2.78f, "time", 1f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "ShowCurrent"));
			// This 4 s Invoke does not wait for the 1 s DripStand tween, which leaves about three
			// seconds after the stand arrives before everything leaves.
			Invoke("onComplete",4f);
		}

	}

	void onComplete()
	{
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(DripStand, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(OxygenMask, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		Destroy(gameObject.GetComponent<DragDripPin>());

	}

}
