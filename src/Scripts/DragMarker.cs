/*
 * Lets the player drag a marker so that MarkerCollider touches each child of Pointers, and each
 * touched pointer is hidden while the MarkerLines child at the same index is shown. When the first
 * five MarkerLines children are all active, input locks and onComplete moves the marker off,
 * brings Bowl, Cotton and Tongs in, and removes this component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragMarker : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject MarkerCollider;
	public GameObject MarkerLines;
	public GameObject Pointers;
	public GameObject Bowl;
	public GameObject Tongs;
	public GameObject Cotton;
	public GameObject StarParticle;
	private bool isDrag;
	private bool iscollide;
	void OnMouseDown()
	{
		if(!iscollide)
		{
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			// Keeps the grabbed spot under the cursor during OnMouseDrag.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			iTween.RotateTo(gameObject,iTween.Hash("z",310f,"time",0.5f));
			Pointers.SetActive(true);
			gameObject.GetComponent<Animator>().enabled=false;
		}
	}

	void OnMouseUp()
	{
		if(!iscollide)
		{
			// Snaps back to the resting spot and tilts to 330 degrees, against 310 while held.
			iTween.MoveTo(gameObject,new Vector3(-0.1751425f,-3.81f,0f),0.2f);
			gameObject.GetComponent<Animator>().enabled=true;
			iTween.RotateTo(gameObject,iTween.Hash("z",330f,"time",0.5f));
		}
	}

	void OnMouseDrag()
	{
		if(isDrag)	return;
		Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 mousePosition =	Camera.main.ScreenToWorldPoint(mousePoint) + offset;
		transform.position = mousePosition;

		for (int i = 0; i < Pointers.transform.childCount; i++) {
			if(MarkerCollider.GetComponent<BoxCollider>().bounds.Intersects(Pointers.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
			{
				Pointers.transform.GetChild(i).gameObject.SetActive(false);
				// Relies on MarkerLines having a child at every index that Pointers has, in
				// matching order.
				MarkerLines.transform.GetChild(i).gameObject.SetActive(true);
			}
		}
		// Checked on every drag frame, this needs at least five MarkerLines children, and any
		// extra ones are ignored.
		if(MarkerLines.transform.GetChild(0).gameObject.activeSelf == true && MarkerLines.transform.GetChild(1).gameObject.activeSelf == true && MarkerLines.transform.GetChild(2).gameObject.activeSelf == true && MarkerLines.transform.GetChild(3).gameObject.activeSelf == true && MarkerLines.transform.GetChild(4).gameObject.activeSelf == true)
		{
			iscollide = true;
			onComplete();
		}
	}
	void onComplete()
	{
		StarParticle.SetActive(false);
		StarParticle.SetActive(true);
		iTween.MoveTo(gameObject,iTween.Hash("x",-8f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Bowl,iTween.Hash("x",0f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Cotton,iTween.Hash("x",-1.5f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Tongs,iTween.Hash("x",1.5f,"time",1f,"easetype",iTween.EaseType.linear));
		// Destroying the component ends its handlers, so onComplete runs only once.
		Destroy(gameObject.GetComponent<DragMarker>());
	}
}
