/*
 * Drags a tool onto a Pointer; on overlap the tool hides its mesh and BpMachine is shown in its
 * place. ShowBpAnim starts the Pump sound and the Pump and Needle animators. Three seconds later
 * RemoveMachine restores the tool and tweens it back to its rest spot, and that tween's callback
 * onComplete sends it off screen and brings in dripPin.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragBpMachine : MonoBehaviour
{
	Vector3 screenPoint;
	Vector3 offset;
	public GameObject BpMachine;
	public GameObject Pointer;
	public GameObject Needle;
	public GameObject dripPin;
	public GameObject Pump;
	public GameObject StarParticle;

	private bool isDrag;
	private bool iscollide;

	void OnMouseDown()
	{
		if (!iscollide)
		{
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			Pointer.transform.position = new Vector3(1.92f, -1.38f, 0f);
			Pointer.SetActive(true);
			gameObject.GetComponent<Animator>().enabled=false;
		}
	}

	void OnMouseUp()
	{
		if (!iscollide)
		{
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
		// This tool tests its own collider against the Pointer, not a separate child collider.
		if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (
			Pointer.GetComponent<BoxCollider> ().bounds)) {
			isDrag = true;
			iscollide = true;
			// The Pointer is moved rather than hidden, so it stays visible over the machine until
			// ShowBpAnim hides it.
			Pointer.transform.position = new Vector3(0.16f, -1.87f, 0f);
			Debug.Log ("collide");
			BpMachine.SetActive (true);
			gameObject.GetComponent<MeshRenderer>().enabled=false;
		}

	}

	public void ShowBpAnim()
	{
		Pointer.SetActive(false);
		Pump.GetComponent<AudioSource>().enabled=true;
		Pump.GetComponent<Animator>().enabled=true;
		Needle.GetComponent<Animator>().enabled=true;
		// Invoke finds RemoveMachine by name after 3 s, so renaming it breaks the timer.
		Invoke("RemoveMachine",3f);
	}

	public void RemoveMachine()
	{
		Pump.GetComponent<AudioSource>().enabled=false;
		iTween.MoveTo(gameObject, iTween.Hash("x", -0.1751425f, "y", -3.81f, "time", 1f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "onComplete"));
		Pointer.SetActive(false);
		// Mesh and machine swap back so that the tool itself is what slides away.
		gameObject.GetComponent<MeshRenderer>().enabled=true;
		BpMachine.SetActive(false);
	}

	void onComplete()
	{
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(dripPin, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		Destroy(gameObject.GetComponent<DragBpMachine>());

	}

}
