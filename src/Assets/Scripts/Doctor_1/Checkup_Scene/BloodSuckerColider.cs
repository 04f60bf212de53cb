/*
 * On each contact from a BloodSTip-tagged object, this blood spot stops the drag for 1.5 seconds,
 * restarts the filling object and starts fading through FadeOutBlood. It also increments the
 * shared bloodCount.
 */
using UnityEngine;
using System.Collections;

public class BloodSuckerColider : MonoBehaviour 
{
	public surgeryScene surgerySceneObjects;

	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.transform.tag == "BloodSTip") 
		{
			Debug.Log ("colliding");
			surgerySceneObjects.dragbloodSucker = false;
			surgerySceneObjects.bloodSuckerFilling.SetActive (false);
			gameObject.GetComponent<Animator> ().enabled = false;
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			gameObject.GetComponent<FadeOutBlood> ().enabled = true;
			// bloodCount lives on the GameManager singleton, so every blood spot shares it. On the
			// sixth contact the sucker is sent away, and the wound openner appears 1.5 seconds
			// later.
			GameManager.Instance.bloodCount++;
			surgerySceneObjects.bloodSuckerFilling.SetActive (true);
			StartCoroutine (disableDrag());
	
			if (GameManager.Instance.bloodCount == 6) 
			{
				Debug.Log ("working fine");
				StartCoroutine(showWoundOpenner());
			}
		}	
	}

	IEnumerator disableDrag()
	{
		yield return new WaitForSeconds(1.5f);
		surgerySceneObjects.dragbloodSucker = true;

	}

	IEnumerator showWoundOpenner()
	{
		yield return new WaitForSeconds (1.5f);
		surgerySceneObjects.movebloodSucker = true;
		surgerySceneObjects.dragbloodSucker = false;
		surgerySceneObjects.bloodDrops.SetActive (false);
		surgerySceneObjects.woundOpenner.SetActive (true);
	}
}
