/*
 * When an object tagged BSTip touches this object, it stops the bone-straightener drag on the
 * shared surgeryScene, hides this object and shows BoneStraightnerPerform. A coroutine then plays
 * rotateBones on URBone and then ULBone, each with a sound, and after 4.5 seconds it releases the
 * straightener through moveBoneStraightner.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BSCollision : MonoBehaviour 
{
	public surgeryScene surgerySceneObjects;

	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.transform.tag == "BSTip") 
		{
			Debug.Log ("BSCollision");
			surgerySceneObjects.dragBoneStraightner = false;
			surgerySceneObjects.disableBoneStraightner = true;
			// Turning off the collider keeps a further contact from starting rotateBones again.
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			gameObject.GetComponent<Image> ().enabled = false;
			surgerySceneObjects.BoneStraightnerPerform.SetActive (true);
			StartCoroutine (rotateBones ());
		}
	}

	IEnumerator rotateBones()
	{
		yield return new WaitForSeconds (1f);
		surgerySceneObjects.URBone.GetComponent<Animator> ().Play ("rotateBones");
		surgerySceneObjects.BoneStraightnerPerform.GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2f);
		surgerySceneObjects.ULBone.GetComponent<Animator> ().Play ("rotateBones");
		surgerySceneObjects.BoneStraightnerPerform.GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (1.5f);
		surgerySceneObjects.BoneStraightnerPerform.GetComponent<Animator> ().enabled = false;
		surgerySceneObjects.moveBoneStraightner = true;
	}

}
