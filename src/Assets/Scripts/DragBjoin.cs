/*
 * A draggable part is fitted into two slots, shown by the Bjoin1 and Bjoin2 objects. Pressing it
 * enlarges it and shows a pointer for each slot still empty. Dragging it over an empty slot's
 * pointer fills that slot, and the part then animates back to its rest spot. Releasing without a
 * hit sends it straight back. Once both slots are active it slides off-screen, brings in the rench
 * object and removes this component, which ends all input handling.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class DragBjoin : MonoBehaviour {

	Vector3 screenPoint;
	Vector3 offset;
	public GameObject Pointer1;
	public GameObject Pointer2;
	public GameObject Bjoin1;
	public GameObject Bjoin2;
	public GameObject rench;
	public GameObject StarParticle;


	/// <summary>
	/// isDrag stops further dragging for the rest of a gesture once a slot is filled. iscollide
	/// blocks press and release while the part animates back, and SetBjoinPosition clears it.
	/// </summary>
	bool isDrag,iscollide;

	void OnMouseDown()
	{
		if (iscollide == false) {
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			isDrag = false;
			// Offset from the cursor's world point to the object's position, so the grabbed point
			// stays under the cursor while dragging.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f));
			Pointer1.transform.localPosition = new Vector3 (-0.13f, 1.79f, 0);
			Pointer2.transform.localPosition = new Vector3 (-0.67f, 1.79f, 0);
			iTween.RotateTo (gameObject, iTween.Hash ("z", 0f, "time", 0.5f));
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.3f, "y", 1.3f, "time", 0.5f));
			// Pointers appear only for slots that are not yet filled.
			if (!Bjoin1.activeSelf)
				Pointer1.SetActive (true);
			if (!Bjoin2.activeSelf)
				Pointer2.SetActive (true);
			gameObject.GetComponent<Animator> ().enabled = false;
		}
	}

	void OnMouseUp()
	{
		if(iscollide == false){
			
			// The return spot (-0.175, -3.81) matches where the fill animation ends, so both paths
			// leave the part in the same place.
			iTween.MoveTo (gameObject, new Vector3 (-0.1751425f, -3.81f, 0), 0.2f);
			
			iTween.RotateTo (gameObject, iTween.Hash ("z", 90f, "time", 0.5f));
			gameObject.GetComponent<Animator> ().enabled = true;
			Pointer1.SetActive (false);
			Pointer2.SetActive (false);
		}
	}

	void OnMouseDrag() {
		if (isDrag) {
			return;
		}
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		
		transform.position = curPosition;

		// The slots are checked independently, so a part whose bounds overlap both pointers fills
		// both in the same frame.
		if (!Bjoin1.activeSelf) {
			if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (Pointer1.GetComponent<BoxCollider> ().bounds)) {
				isDrag = true;
				iscollide = true;
				Pointer1.SetActive (false);
				Debug.Log ("collide");
				Bjoin1.SetActive (true);
				gameObject.GetComponent<MeshRenderer> ().enabled = false;
				// Jumps below the rest spot and tweens up to it. iTween then calls
				// SetBjoinPosition on this object to restore rotation, animation, visibility and
				// input.
				gameObject.transform.position = new Vector3(-0.11f,-5,0);

				iTween.MoveTo (gameObject, iTween.Hash ("x", -0.1751425f, "y", -3.81f,"time", 0.5f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","SetBjoinPosition"));
			}
		}
		if (!Bjoin2.activeSelf) {
			
			if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (Pointer2.GetComponent<BoxCollider> ().bounds)) {
				isDrag = true;
				iscollide = true;
				Pointer2.SetActive (false);
				Debug.Log ("collide");
				Bjoin2.SetActive (true);
				gameObject.GetComponent<MeshRenderer> ().enabled = false;
				iTween.ScaleTo(gameObject,iTween.Hash("x",1f,"y",1f,"time",0.5f));
				gameObject.transform.position = new Vector3(-0.11f,-5,0);
				iTween.MoveTo (gameObject, iTween.Hash ("x", -0.1751425f, "y", -3.81f,"time", 0.5f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","SetBjoinPosition"));
			}
		}

		// Checked right after a possible fill, so the drag that fills the second slot also
		// triggers completion.
		if (Bjoin1.activeSelf && Bjoin2.activeSelf) {
			onComplete ();
		}
	}

	public void SetBjoinPosition()
	{
		
		iTween.RotateTo (gameObject, iTween.Hash ("z", 90f, "time", 0.5f));
		gameObject.GetComponent<Animator> ().enabled = true;
		gameObject.GetComponent<MeshRenderer> ().enabled = true;
		iscollide = false;
	}

	void onComplete()
	{
		// Deactivating and then reactivating the star object restarts its effect even if it was
		// already active.
		StarParticle.SetActive(false);
		StarParticle.SetActive (true);
		iTween.MoveTo (gameObject, iTween.Hash ("x", -8.0f, "time", 1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo (rench, iTween.Hash ("x", 0f, "time", 1f,"easetype",iTween.EaseType.linear));
		// Removing the component stops all further mouse handling on this part.
		Destroy (gameObject.GetComponent<DragBjoin> ());
	}
}
