/*
 * Ends the drip drag when the object named dripPointer hits this collider and glides the drip onto
 * its position. After 1 s it shows the stand; 4 s later it hides the drip objects and unlocks the
 * oxygen stage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class dripColider : MonoBehaviour 
{
	public checkupController checkupSceneObjects;
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.transform.name == "dripPointer")
		{
			Debug.Log ("colliding");
			checkupSceneObjects.dragDrip = false;
			checkupSceneObjects.moveDripOnPos = true;

			// Disabling the collider stops further contacts from starting the coroutine again.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;

			StartCoroutine(showDripStand());
		}
	}
	IEnumerator showDripStand()
	{	
		yield return new WaitForSeconds(1f);
		checkupSceneObjects.dripBottleStand.SetActive(true);
		checkupSceneObjects.dripPointer.SetActive(false);
		yield return new WaitForSeconds(4f);
		checkupSceneObjects.dripBtn.SetActive(false);
		checkupSceneObjects.dripPointer.SetActive(false);
		checkupSceneObjects.dripBottleStand.SetActive(false);
		checkupSceneObjects.oxyBtn.SetActive(true);
		checkupSceneObjects.oxyPresable = true;

	}
}
