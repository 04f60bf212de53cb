/*
 * Drags a straightening tool until BSCollider meets a Pointer marker, then snaps it in place and
 * runs a chain of iTween callbacks. SetBone1 turns the tool while LeftBone rotates to 0,
 * MoveToBone2 slides it to x 0.21, and SetBone2 turns it while RightBone rotates to 0. Finally
 * onComplete sends the tool off screen and brings in Bjoin.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragBoneStreighter : MonoBehaviour
{
	Vector3 screenPoint;
	Vector3 offset;
	public GameObject BSCollider;
	public GameObject Pointer;
	public GameObject Bjoin;
	public GameObject LeftBone;
	public GameObject RightBone;
	public GameObject StarParticle;


	private bool isDrag;
	private bool iscollide;

	void OnMouseDown()
	{
		if (!iscollide)
		{
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			// The Pointer is placed in its parent's local space each time the tool is picked up.
			Pointer.transform.localPosition = new Vector3(-0.11f, 1.88f, 0f);
			iTween.RotateTo(gameObject, iTween.Hash("z", 360f, "time", 0.5f));
			Pointer.SetActive(true);
			gameObject.GetComponent<Animator>().enabled=false;
		}
	}

	void OnMouseUp()
	{
		if (!iscollide)
		{
			iTween.MoveTo(gameObject, new Vector3(-0.1751425f, -3.81f, 0f), 0.2f);
			iTween.RotateTo(gameObject, iTween.Hash("z", 90f, "time", 0.5f));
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

		if (BSCollider.GetComponent<BoxCollider> ().bounds.Intersects (
			Pointer.GetComponent<BoxCollider> ().bounds)) {
			// Setting both flags stops further dragging and makes a later release skip the snap
			// back to rest.
			isDrag = true;
			iscollide = true;
			Pointer.SetActive (false);
			Debug.Log ("collide");
			gameObject.transform.position=new Vector3(0.84f,0.6f,0f);
			// Each step names the next one as a string in oncomplete, so renaming SetBone1,
			// MoveToBone2, SetBone2 or onComplete breaks the chain without any compile error.
			iTween.RotateTo(gameObject, iTween.Hash("z", 350f, "time", 0.2f ,"oncompletetarget", gameObject, "oncomplete", "SetBone1"));
		}

	}


	public void SetBone1()
	{
		gameObject.GetComponent<AudioSource> ().enabled = true;
		// Both two-second linear tweens run together, so the tool's turn and the bone
		// straightening end at the same moment; the sound plays only during these turns and
		// MoveToBone2 switches it off.
		iTween.RotateTo(gameObject, iTween.Hash("z", 360f, "time", 2f,  "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "MoveToBone2"));
			iTween.RotateTo(LeftBone, iTween.Hash("z", 0f, "time", 2f,  "easetype", iTween.EaseType.linear));
	}

	public void MoveToBone2()
	{
		gameObject.GetComponent<AudioSource> ().enabled = false;
		iTween.MoveTo(gameObject, iTween.Hash("x",0.21, "time", 2f,  "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "SetBone2"));
		iTween.RotateTo(gameObject, iTween.Hash("z", 350f, "time", 0.2f));
	}

	public void SetBone2()
	{
		gameObject.GetComponent<AudioSource> ().enabled = true;
		iTween.RotateTo(gameObject, iTween.Hash("z", 360f, "time", 2f,  "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "onComplete"));
		iTween.RotateTo(RightBone, iTween.Hash("z", 0f, "time", 2f,  "easetype", iTween.EaseType.linear));

	}


	void onComplete()
	{
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Bjoin, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		// Destroying the component ends all mouse handling on this tool.
		Destroy(gameObject.GetComponent<DragBoneStreighter>());

	}

}
