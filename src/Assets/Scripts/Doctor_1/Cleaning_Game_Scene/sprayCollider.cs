/*
 * Each dirt object hit by the WaterSpray trigger starts its IsFadeOut animation, disables its
 * collider and increments the shared dirtCount. Once the count is 8, showVaccum waits two seconds,
 * swaps the spray for the vacuum, and starts the food animation, particles and background sound.
 */
using UnityEngine;
using System.Collections;

public class sprayCollider : MonoBehaviour
{
	public CleaningGame surgerySceneObjects;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "WaterSpray") 
		{
			Debug.Log("WaterSpray colliding");
			gameObject.GetComponent<Animator> ().SetBool ("IsFadeOut", true);
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			GameManager.Instance.dirtCount++;
		}

		if (GameManager.Instance.dirtCount == 8) 
		{
			Debug.Log ("working fine");
			StartCoroutine(showVaccum());
		}

	}

	/// <summary>
	/// Only stops the Animator; the object itself stays in the scene.
	/// </summary>
	public void destroyObject()
	{
		gameObject.GetComponent<Animator> ().enabled = false;
	}
	IEnumerator showVaccum()
	{
		yield return new WaitForSeconds (2f);
		surgerySceneObjects.Spray.SetActive (false);
		surgerySceneObjects.SprayDrag = false;
		surgerySceneObjects.Vaccum.SetActive (true);
		surgerySceneObjects.EnableDirtyFoodAnimator ();
		surgerySceneObjects.sceneEndParticles.Play ();
		surgerySceneObjects.bg.GetComponent<AudioSource> ().Play ();
	}

}
