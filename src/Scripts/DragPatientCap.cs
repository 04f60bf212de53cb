/*
 * Lets the player drag a cap onto Pointer, which is placed at (0, 3.2) on each press. On contact,
 * the cap matching Tk2dGameManager.Instance.Chracter is shown, Shirt and both character objects
 * are hidden, and the dragged cap shrinks to nothing before onComplete brings Electrodes in and
 * removes this component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragPatientCap : MonoBehaviour 
{
	private	Vector3 screenPoint;
	private Vector3	offset;
	public	GameObject Pointer;
	public	GameObject Cap1;
	public	GameObject Cap2;
	public	GameObject Chracter1;
	public	GameObject Chracter2;
	public	GameObject Shirt;
	public	GameObject Electrodes;
	public	GameObject ToolParticle;
	/// <summary>
	/// This is a single lock: once set on contact, it blocks pressing, releasing and dragging.
	/// </summary>
	private	bool isDrag;

	void OnMouseDown()
	{
		if(!isDrag)
		{
			ToolParticle.SetActive(false);
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			Pointer.transform.position = new Vector3(0f,3.2f,0f);
			// The cap is enlarged to 1.3 while held and returned to 1 on release.
			iTween.ScaleTo(gameObject,iTween.Hash("x",1.3f,"y",1.3f,"time",0.3f));
			gameObject.GetComponent<Animator>().enabled=false;
			Pointer.SetActive(true);
		}
	}

	void OnMouseUp()
	{
		if(!isDrag)
		{
			// A release without contact tweens back to about (0, -4.05) in 0.3 seconds.
			iTween.MoveTo(gameObject,iTween.Hash("x",0f,"y",-4.050487f,"time",0.3f));
			iTween.ScaleTo(gameObject,iTween.Hash("x",1f,"y",1f,"time",0.3f));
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

		if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
		{
				// A value of 1 selects Cap1, and every other value selects Cap2.
				if(Tk2dGameManager.Instance.Chracter == 1)
					Cap1.SetActive(true);
				else
				Cap2.SetActive(true);
				Shirt.SetActive(false);
				Chracter1.SetActive(false);
				Chracter2.SetActive(false);
				Pointer.SetActive(false);
				// onComplete runs when this 0.5-second shrink ends, not immediately.
				iTween.ScaleTo(gameObject,iTween.Hash("x",0f,"y",0f,"time",0.5f,"oncompletetarget",gameObject,"oncomplete","onComplete"));
				isDrag = true;
			}
		}
	void onComplete()
	{
		ToolParticle.SetActive(true);
		iTween.MoveTo(Electrodes,iTween.Hash("x",0f,"time",0.3f,"easetype",iTween.EaseType.linear));
		Destroy(gameObject.GetComponent<DragPatientCap>());
	}
}
