/*
 * A "termaC"-tagged hit stops the oxygen drag, starts the glide to oxyPosition and shows the
 * cylinder. After 1 s the steam and the needle animation start. The steam's OxyAniFinish state
 * unlocks the injection stage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class oxyColider : MonoBehaviour 
{
	public checkupController checkupSceneObjects;
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.transform.tag == "termaC")
		{
			Debug.Log ("colliding");
			checkupSceneObjects.dragOxy = false;
			checkupSceneObjects.moveOxyOnPos = true;
			checkupSceneObjects.oxyCylinder.SetActive(true);
			gameObject.GetComponent<BoxCollider2D>().enabled = false;

			StartCoroutine(showOxySteam());
		}
	}
	IEnumerator showOxySteam()
	{	
		yield return new WaitForSeconds(1f);
		checkupSceneObjects.oxySteam.SetActive(true);
		checkupSceneObjects.CylinderNeedle.GetComponent<Animator>().enabled = true;

	}
}
