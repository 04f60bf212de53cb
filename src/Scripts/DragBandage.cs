/*
 * Lets the player drag a bandage onto a target collider to apply it. Pressing rotates it to 90
 * degrees and shows a pointer. Releasing without a hit tweens it back to (0, -3.8). When its
 * bounds meet BandageCollider's bounds, it locks, snaps to (0.43, 3.43) and slides down 5 units
 * over 3 seconds while the Bandage object's y scale tweens to 1 over the same time. iTween then
 * calls onComplete, which shows stars and balloons, slides this object out, brings in the next
 * button and removes this component.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class DragBandage : MonoBehaviour {

	Vector3 screenPoint;
	Vector3 offset;
	public GameObject Pointer;
	public GameObject Bandage;
	public GameObject BandageCollider;
	public GameObject NextButton;
	public GameObject Baloons;
	public GameObject StarParticle;



	/// <summary>
	/// Set once the bandage meets the target and never cleared, so later press, release and drag
	/// events do nothing.
	/// </summary>
	bool isDrag;

	void OnMouseDown()
	{
		if (! isDrag) {
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
		
			// Keeps the grabbed point under the cursor: the drag adds this offset to the cursor's
			// world point.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f));
			gameObject.GetComponent<Animator> ().enabled = false;
			iTween.RotateTo (gameObject, iTween.Hash ("z", 90f, "time", 0.2f));
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 1f, "y", 1f, "time", 0.2f));

			Pointer.SetActive (true);

		}

	}

	void OnMouseUp()
	{
		if (! isDrag) {
			iTween.MoveTo (gameObject, iTween.Hash ("x", 0f, "y", -3.8f, "time", 0.2f));
			iTween.RotateTo (gameObject, iTween.Hash ("z", 0f, "time", 0.2f));
			gameObject.GetComponent<Animator> ().enabled = true;
			Pointer.SetActive (false);
		}
	}

	void OnMouseDrag() {
		if (isDrag) {
			return;
		}

		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;

		transform.position = curPosition;

		if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (BandageCollider.GetComponent<BoxCollider> ().bounds)) {
			Pointer.SetActive (false);
			isDrag = true;
			// From y 3.43 the tween ends at y -1.57, taking the same 3 seconds as the Bandage
			// scale tween.
			gameObject.transform.position = new Vector3 (0.43f, 3.43f, 0);

			iTween.MoveTo (gameObject, iTween.Hash ("y", gameObject.transform.position.y - 5.0f, "time", 3.0f,"easetype",iTween.EaseType.linear));

			// iTween's oncomplete callback calls onComplete on this object once the scale tween
			// ends.
			iTween.ScaleTo (Bandage, iTween.Hash ("y", 1.0f, "time", 3.0f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","onComplete"));

		}

	}

	void onComplete()
	{
		StarParticle.SetActive (true);
		Baloons.SetActive(true);
			
		iTween.MoveTo (gameObject, iTween.Hash ("x", -8.0f, "time", 0.5f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo (NextButton, iTween.Hash ("x", 2.33f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		// Removing the component ends all mouse handling on this object.
		Destroy (gameObject.GetComponent<DragBandage> ());
	}
}
