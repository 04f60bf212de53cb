/*
 * Each hit from a "tip"-tagged object plays a sound, drops this object and increments the shared
 * GameManager.grinderCount. The fourth hit, one second later, makes surgeryScene move the grinder
 * out and stop dragging it.
 */
using UnityEngine;
using System.Collections;

public class grinderCollider : MonoBehaviour 
{
	public surgeryScene surgerySceneObjects;
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.transform.tag == "tip")
		{
			Debug.Log ("colliding");
			gameObject.GetComponent<AudioSource>().Play();
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			gameObject.GetComponent<Animator>().Play("dropObjectDown");

			GameManager.Instance.grinderCount++;

			// The exact comparison means that only the hit that brings the count to 4 starts the
			// coroutine.
			if(GameManager.Instance.grinderCount == 4)
			{
				Debug.Log("working fine");
				StartCoroutine(moveGrinderOut());
			}
		}
	}
	IEnumerator moveGrinderOut()
	{	
		yield return new WaitForSeconds(1f);
		surgerySceneObjects.moveGrinder = true;
		surgerySceneObjects.dragGrinder = false;
	}
}
