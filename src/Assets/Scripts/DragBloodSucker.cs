/*
 * Lets the player drag a tool over blood drop sprites. When BovieCollider touches a visible drop,
 * the tool locks beside it, plays the drop's sound and fills BovieMeter, and the drop starts
 * fading. The openDrag callback unlocks dragging again. Update keeps fading the current drop and
 * runs onComplete once the first six children of BloodDrops are all transparent.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragBloodSucker : MonoBehaviour
{
	Vector3 screenPoint;
	Vector3 offset;
	public GameObject BovieCollider;
	public GameObject BloodDrops;
	public GameObject Retracters;
	public GameObject BovieMeter;
	private GameObject Drop;
	public GameObject StarParticle;

	/// <summary>
	/// isDrag stops OnMouseDrag while the meter fills, iscollide makes press and release do
	/// nothing, and isFading lets Update keep lowering Drop's alpha.
	/// </summary>
	private bool isDrag;
	private bool iscollide;
	private bool isFading;

	void OnMouseDown()
	{
		if (!iscollide)
		{
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			iTween.RotateTo(gameObject, iTween.Hash("z", -60f, "time", 0.5f));
			gameObject.transform.localScale = new Vector3(1f,1f,1f);
			// World-space gap between the object and the pointer, so the tool keeps its grip point
			// instead of jumping to the cursor.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			gameObject.GetComponent<Animator>().enabled=false;
		}
	}

	void OnMouseUp()
	{
		if (!iscollide)
		{
			iTween.MoveTo(gameObject, new Vector3(-0.1751425f, -3.81f, 0f), 0.2f);
			iTween.RotateTo(gameObject, iTween.Hash("z", 360f, "time", 0.5f));
			gameObject.GetComponent<Animator>().enabled=true;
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
		for (int i = 0; i < BloodDrops.transform.childCount; i++) {
			// Drops already faded to zero alpha are skipped, and the loop does not stop at a hit,
			// so if several visible drops overlap, the last in child order becomes Drop.
			if (BloodDrops.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a > 0f) {
				if (BovieCollider.GetComponent<BoxCollider> ().bounds.Intersects (
					    BloodDrops.transform.GetChild (i).GetComponent<BoxCollider> ().bounds)) {
					iscollide = true;
					isDrag = true;
					BloodDrops.transform.GetChild (i).transform.GetChild (0).gameObject.SetActive (false);
					BloodDrops.transform.GetChild (i).GetComponent<AudioSource> ().enabled = true;
					gameObject.transform.position = new Vector3 (BloodDrops.transform.GetChild (i).transform.position.x +0.94f, BloodDrops.transform.GetChild (i).transform.position.y -1.55f, 0f);

					// Meter x grows from the 0 that openDrag restores up to 1 in one second, and
					// openDrag is called by name when the tween ends.
					iTween.ScaleTo (BovieMeter, iTween.Hash ("x",  1f, "time", 1f,  "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "openDrag"));
					Drop = BloodDrops.transform.GetChild (i).gameObject;
					isFading = true;
				}
			}
		}

	}

	public void openDrag()
	{
		BovieMeter.transform.localScale=new Vector3(0,1f,1f);
		iscollide=false;
		isDrag=false;
	}
	void Update()
	{
		if (isFading) {
			if (Drop.GetComponent<tk2dSprite> ().color.a > 0f) {
				// Alpha falls 0.02 per frame, so a drop at full alpha is gone after 50 frames.
				Drop.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, Drop.GetComponent<tk2dSprite> ().color.a - 0.02f);
			} 
				
		}
		else {
				isFading=false;
		}
		// Reads children 0 to 5 by index, so BloodDrops needs at least six; iscollide then blocks
		// any further press or release.
		if (BloodDrops.transform.GetChild (0).GetComponent<tk2dSprite> ().color.a <= 0f) {
			if (BloodDrops.transform.GetChild (1).GetComponent<tk2dSprite> ().color.a <= 0f) {
				if (BloodDrops.transform.GetChild (2).GetComponent<tk2dSprite> ().color.a <= 0f) {
					if (BloodDrops.transform.GetChild (3).GetComponent<tk2dSprite> ().color.a <= 0f) {
						if (BloodDrops.transform.GetChild (4).GetComponent<tk2dSprite> ().color.a <= 0f) {
							if (BloodDrops.transform.GetChild (5).GetComponent<tk2dSprite> ().color.a <= 0f) {
								iscollide = true;
								onComplete ();
							}
						
						}

					}

				}

			}

		}

	}
	void onComplete()
	{
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		BloodDrops.SetActive(true);
		iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Retracters, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		// Removing this component stops Update and mouse handling, so onComplete runs only once.
		Destroy(gameObject.GetComponent<DragBloodSucker>());

	}
}
