/*
 * Lets the player drag a grinder so that its Wheel collider sweeps over the children of
 * BonePieces, and each piece it touches is tweened down to y = -8. Pressing starts the wheel's
 * sound and animation, and releasing snaps the grinder back to (0, -3.81) and stops them. Once the
 * first four pieces fall below y = -4, Update locks input and onComplete hands over to Streighter.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragGrinder : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Wheel;
	public GameObject BonePieces;
	public GameObject Streighter;
	public GameObject StarParticle;

	private bool isDrag;
	private bool iscollide;

	void OnMouseDown()
	{
		if(!iscollide)
		{
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			// Stores the gap between the object and the cursor's world point, so OnMouseDrag keeps
			// the grabbed spot under the cursor instead of jumping the pivot to it.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			gameObject.GetComponent<Animator>().enabled=false;
			iTween.RotateTo(gameObject,iTween.Hash("z",0f,"time",0.5f));
			Wheel.GetComponent<AudioSource>().enabled = true;
			Wheel.GetComponent<Animator>().enabled = true;
		}
	}

	void OnMouseUp()
	{
		if(!iscollide)
		{
			Wheel.GetComponent<AudioSource>().enabled = false;
			iTween.MoveTo(gameObject,new Vector3(0f,-3.81f,0f),0.2f);
			iTween.RotateTo(gameObject,iTween.Hash("z",90f,"time",0.5f));
			gameObject.GetComponent<Animator>().enabled=true;
			Wheel.GetComponent<Animator>().enabled = false;
		}
	}

	void OnMouseDrag()
	{
		if(isDrag)	return;
		Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 mousePosition =	Camera.main.ScreenToWorldPoint(mousePoint) + offset;
		transform.position = mousePosition;

		for (int i = 0; i < BonePieces.transform.childCount; i++) {
			if(Wheel.GetComponent<BoxCollider>().bounds.Intersects(BonePieces.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
			{
				// The fall is linear over 1 second, so a piece starting at y = -2 crosses Update's
				// -4 threshold after about a third of a second.
				iTween.MoveTo(BonePieces.transform.GetChild(i).gameObject,iTween.Hash("y",-8f,"time",1f,"easetype",iTween.EaseType.linear));
			}
		}
	}

	void Update()
	{
		if(BonePieces.transform.GetChild(0).gameObject.transform.position.y < -4)
		{
			if(BonePieces.transform.GetChild(1).gameObject.transform.position.y < -4)
			{
				if(BonePieces.transform.GetChild(2).gameObject.transform.position.y < -4)
				{
					if(BonePieces.transform.GetChild(3).gameObject.transform.position.y < -4)
					{
						isDrag = true;
						iscollide = true;
					onComplete();
					}
				}
			}
		}
	}
	void onComplete()
	{
		Wheel.GetComponent<AudioSource>().enabled = false;
		StarParticle.SetActive(false);
		// Turning it off and then on makes it re-enable even if it is already active.
		StarParticle.SetActive(true);
		iTween.MoveTo(gameObject,iTween.Hash("x",-8f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Streighter,iTween.Hash("x",0f,"time",1f,"easetype",iTween.EaseType.linear));
		// Removing the component stops Update, so onComplete runs only once even though the
		// condition stays true.
		Destroy(gameObject.GetComponent<DragGrinder>());
	}
}
