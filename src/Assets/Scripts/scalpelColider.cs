/*
 * Each "knifeTip" hit shows this cut mark, plays the cut sound and increments the shared
 * GameManager.cutCount. On the fourth cut, after 1 s, the cut parts are swapped for the finished
 * cut and the scalpel is released.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class scalpelColider : MonoBehaviour 
{
	public surgeryScene surgerySceneObjects;
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.transform.tag == "knifeTip")
		{
			Debug.Log ("colliding");
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;
			surgerySceneObjects.cutParts.GetComponent<AudioSource>().Play();

			GameManager.Instance.cutCount++;

			// Disabled colliders stop one mark from counting twice, so four cuts means four
			// separate marks only if they are not reset elsewhere.
			if(GameManager.Instance.cutCount == 4)
			{
				Debug.Log("working fine");
				StartCoroutine(showCutComplete());
			}
		}
	}
	IEnumerator showCutComplete()
	{	
		yield return new WaitForSeconds(1f);
		surgerySceneObjects.cutParts.SetActive(false);
		surgerySceneObjects.cutComplete.SetActive(true);
		surgerySceneObjects.moveScalpel = true;
		surgerySceneObjects.dragScalpel = false;
	}	
}
