/*
 * Lets the player drag a mask onto Pointer, which OnMouseDown places at (-0.06, 2.02). On contact
 * through MaskCollider, input locks, the mask snaps to (-0.09, 1.29), the oxygen cylinder and
 * stream appear, and Needle's animator starts. Three seconds later onComplete hides them, moves
 * the mask off, brings Cotton, Bowl and Picker in, and removes this component.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class DragMask : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject MaskCollider;
	public GameObject OxyCylinder;
	public GameObject Pointer;
	public GameObject OxyStream;
	public GameObject Needle;
	public GameObject StarParticle;
	public GameObject Bowl;
	public GameObject Picker;
	public GameObject Cotton;
	private bool isDrag;
	/// <summary>
	/// Set on contact so that clicks are ignored during the three-second wait, while isDrag stops
	/// dragging.
	/// </summary>
	private bool iscollide;

	void OnMouseDown()
	{
		if(!iscollide)
		{
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			Pointer.transform.position = new Vector3(-0.06f,2.02f,0f);
			gameObject.transform.localScale = new Vector3(1f,1f,1f);
			Pointer.SetActive(true);
			gameObject.GetComponent<Animator>().enabled=false;
		}
	}

	void OnMouseUp()
	{
		if(!iscollide)
		{
			iTween.MoveTo(gameObject,new Vector3(-0.1751425f,-3.81f,0f),0.2f);
			gameObject.GetComponent<Animator>().enabled=true;
			Pointer.SetActive(false);
		}
	}

	void OnMouseDrag()
	{
		if(isDrag)	return;
		Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 mousePosition =	Camera.main.ScreenToWorldPoint(mousePoint) + offset;
		transform.position = mousePosition;
	
		if(MaskCollider.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
		{
				isDrag = true;
				iscollide = true;
				Pointer.SetActive(false);
				Debug.Log("collide");
				OxyCylinder.SetActive(true);
				OxyStream.SetActive(true);
				// Overrides the position just set from the cursor so the mask sits at a fixed
				// spot.
				gameObject.transform.position = new Vector3(-0.09f,1.29f,0f);
				Needle.GetComponent<Animator>().enabled = true; 
				// Invoke calls onComplete by name after 3 seconds.
				Invoke("onComplete",3);
		}
	}
	void onComplete()
	{
		OxyStream.GetComponent<AudioSource>().enabled = false;
		StarParticle.SetActive(false);
		// Turning it off and then on makes it re-enable even if it is already active.
		StarParticle.SetActive(true);
		OxyCylinder.SetActive(false);
		OxyStream.SetActive(false);
		iTween.MoveTo(gameObject,iTween.Hash("x",-8f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Cotton,iTween.Hash("x",0f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Bowl,iTween.Hash("x",-1.5f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Picker,iTween.Hash("x",1.5f,"time",1f,"easetype",iTween.EaseType.linear));
		Destroy(gameObject.GetComponent<DragMask>());
	}
}
