/*
 * Lets the player drag a shirt onto Pointer, which is placed at (0, -0.12) on each press. While
 * the shirt is held, its own mesh is hidden and ShirtAfterPick is shown instead, and a release
 * without contact restores both and returns it to about (0, -4.07). On contact, Shirt is shown,
 * the dragged object shrinks to nothing, and onComplete brings Cap in and removes this component.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class DragPatientShirt : MonoBehaviour 
{
	private	Vector3 screenPoint;
	private Vector3	offset;
	public	GameObject Shirt;
	public 	GameObject Pointer;
	public 	GameObject ShirtAfterPick;
	public 	GameObject ToolParticle;
	public 	GameObject Cap;
	/// <summary>
	/// This is a single lock set on contact, and it blocks pressing, releasing and dragging.
	/// </summary>
	private	bool isDrag;

	void OnMouseDown()
	{
		if(!isDrag)
		{
			ToolParticle.SetActive(false);
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			Pointer.transform.position = new Vector3(0f,-0.12f,0f);
			gameObject.GetComponent<MeshRenderer>().enabled = false;
			ShirtAfterPick.SetActive(true);
			gameObject.GetComponent<Animator>().enabled=false;
			Pointer.SetActive(true);
		}
	}
	void OnMouseUp()
	{
		if(!isDrag)
		{
			iTween.MoveTo(gameObject,iTween.Hash("x",0f,"y",-4.06656f,"time",0.3f));
			gameObject.GetComponent<MeshRenderer>().enabled = true;
			ShirtAfterPick.SetActive(false);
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
				// onComplete fires when this 0.5-second shrink ends.
				iTween.ScaleTo(gameObject,iTween.Hash("x",0f,"y",0f,"time",0.5f,"oncompletetarget",gameObject,"oncomplete","onComplete"));
			Shirt.SetActive(true);
				Pointer.SetActive(false);
				// Set in the same frame the tween starts, so no later drag frame repeats it.
				isDrag = true;
			}
		}
	void onComplete()
	{
		ToolParticle.SetActive(true);
		iTween.MoveTo(Cap,iTween.Hash("x",0f,"time",0.3f,"easetype",iTween.EaseType.linear));
		Destroy(gameObject.GetComponent<DragPatientShirt>());
	}
}
