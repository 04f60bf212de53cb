/*
 * Runs a two-phase tongs drag: first the cotton is dragged into the bowl until that sprite is
 * fully opaque and the bowl slides away, then the cotton is rubbed over the effect sprite until it
 * is opaque too. The bowl's y position picks the phase for the press and release poses. isDrag and
 * iscollide lock all three handlers once the second phase ends.
 */
using UnityEngine;
[RequireComponent (typeof (BoxCollider))]

public class DragTongs : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject CCotton;
	public GameObject MCotton;
	public GameObject Pointer;
	public GameObject Cotton;
	public GameObject Bowl;
	public GameObject Scalpel;
	public GameObject CottonEffect;
	public GameObject StarParticle;
	bool isDrag;
	bool iscollide;
	void OnMouseDown()
	{
		if (!iscollide) {
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			// Stores the gap between the tool and the cursor's world point so OnMouseDrag can add
			// it back, which keeps the grab point and the tool's own z.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,  Input.mousePosition.y,0));
			Pointer.transform.position = new Vector3 (-0.06f, 1.61f, 0);
			// A bowl still at or above -3.8 means the first phase; once it has slid to -8 the
			// other pose applies.
			if(Bowl.transform.position.y>=-3.8)
			{
				iTween.RotateTo(gameObject,iTween.Hash("z",100f,"time",0.5f));
			}else
			{
				iTween.RotateTo(gameObject,iTween.Hash("z",70f,"time",0.5f));
			}
			iTween.ScaleTo(gameObject,iTween.Hash("x",1,"y",1,"time",0.5));
			gameObject.GetComponent<Animator> ().enabled = false;
			Cotton.GetComponent<Animator> ().enabled = false;
		}
	}
	void OnMouseUp()
	{
		if (!iscollide) {
			if(Bowl.transform.position.y>=-3.8)
			{
				iTween.MoveTo(gameObject,new Vector3(2,-3.21f,0),0.2f);
				iTween.RotateTo(gameObject,iTween.Hash("z",0f,"time",0.5f));
			}else
			{
				iTween.MoveTo(gameObject,new Vector3(0,-3.8f,0),0.2f);
				iTween.RotateTo(gameObject,iTween.Hash("z",90f,"time",0.5f));
			}
			gameObject.GetComponent<Animator> ().enabled = true;
			iTween.ScaleTo(gameObject,iTween.Hash("x",0.7f	,"y",0.7f,"time",0.5));
			Cotton.GetComponent<Animator> ().enabled = false;
			Pointer.SetActive(false);
		}
	}

	void OnMouseDrag()
	{
		if (isDrag) {
			return;
		}
		
		Vector3 cursorPosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		
		Vector3 cursorPositioninworld = Camera.main.ScreenToWorldPoint (cursorPosition) + offset;
		
		transform.position = cursorPositioninworld;

		// Touching the loose cotton shows the cotton held by the tongs and hides the loose one.
		if(CCotton.GetComponent<BoxCollider>().bounds.Intersects(Cotton.GetComponent<BoxCollider>().bounds))
		{
			CCotton.GetComponent<MeshRenderer>().enabled = true;
			Cotton.SetActive(false);
		}
		if(CCotton.GetComponent<MeshRenderer>().enabled)
		{
			if(CCotton.GetComponent<BoxCollider>().bounds.Intersects(Bowl.GetComponent<BoxCollider>().bounds))
			{
				MCotton.SetActive(true);
				if(MCotton.GetComponent<tk2dSprite>().color.a<1)
				{
					gameObject.GetComponent<AudioSource> ().enabled = true;
					// Each drag frame over the bowl adds 0.02 alpha, so from 0 about 50 frames
					// fill it; at full alpha the bowl moves down, which switches the phase.
					MCotton.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,MCotton.GetComponent<tk2dSprite>().color.a + 0.02f);
				}else
				{
					gameObject.GetComponent<AudioSource> ().enabled = false;
					iTween.MoveTo(Bowl,iTween.Hash("y",-8f,"time",1,"easetype",iTween.EaseType.linear));
				}
			}
		}
		
		if(MCotton.GetComponent<tk2dSprite>().color.a >=1)
		{
			if(CCotton.GetComponent<BoxCollider>().bounds.Intersects(CottonEffect.GetComponent<BoxCollider>().bounds))
			{
				CottonEffect.GetComponent<AudioSource>().enabled = true;
				if(CottonEffect.GetComponent<tk2dSprite>().color.a<1)
				{
					// This step is slower than the bowl's: 0.005 per frame, about 200 frames from
					// alpha 0.
					CottonEffect.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,CottonEffect.GetComponent<tk2dSprite>().color.a + 0.005f);
				}else
				{
					CottonEffect.GetComponent<AudioSource>().enabled = false;
					isDrag = true;
					iscollide = true;
					onComplete();
				}
			}
		}
	}
	void onComplete()
	{
		// Turning the particle off and then on restarts it; destroying this component last stops
		// all further mouse handling.
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		CottonEffect.SetActive(false);
		iTween.MoveTo (gameObject, iTween.Hash ("x", -8, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Scalpel, iTween.Hash ("x", 0, "time", 1, "easetype", iTween.EaseType.linear));
		Destroy (gameObject.GetComponent<DragTongs> ());
	}
}
