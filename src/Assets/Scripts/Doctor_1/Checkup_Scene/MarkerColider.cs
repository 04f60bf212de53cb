/*
 * Each marker spot hit by a tip-tagged object turns off its collider, animator and image, shows
 * its first child and increments the shared markerLineCount. On the fifth hit, one second later,
 * the marker is set moving and its drag stops.
 */
using UnityEngine;
using System.Collections;

public class MarkerColider : MonoBehaviour 
{
	public surgeryScene surgerySceneObjects;

	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.transform.tag == "tip") 
		{
			Debug.Log ("colliding");
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			gameObject.GetComponent<Animator> ().enabled = false;
			gameObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
			GameManager.Instance.markerLineCount++;

			if (GameManager.Instance.markerLineCount == 5) 
			{
				Debug.Log ("working fine");
				StartCoroutine(moveMarker());
			}
		}
	}

	IEnumerator moveMarker()
	{
		yield return new WaitForSeconds (1f);
		surgerySceneObjects.moveMarker = true;
		surgerySceneObjects.dragMarker = false;
			}
}
