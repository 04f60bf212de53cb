/*
 * Counts food items reached by the object named Vaccum in GameManager.Instance.foodCount; once the
 * count is 7, it ends the cleaning step after a one-second delay.
 */
using UnityEngine;
using System.Collections;

public class VaccumCollider : MonoBehaviour 
{
	
	public CleaningGame surgerySceneObjects;
	
	void OnTriggerEnter2D( Collider2D other)
	{
		if (other.transform.name == "Vaccum") {
			Debug.Log("Vaccum colliding");
			gameObject.GetComponent<Animator>().SetBool("isSucking",true);
			// Disabling the collider keeps one item from being counted twice.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			GameManager.Instance.foodCount++;
			gameObject.GetComponent<AudioSource>().Play();
		}
		
		if (GameManager.Instance.foodCount == 7) {
			Debug.Log ("working fine");
			
			StartCoroutine(showNextButton());
		}
	}
	
	
	public void destroyObject()
	{
		gameObject.GetComponent<Animator>().enabled=false;
	}
	
	IEnumerator showNextButton ()
	{
		yield return new WaitForSeconds(1);
		// Hides the vacuum, stops its drag, and shows the Next button with particles and
		// background audio.
		surgerySceneObjects.Vaccum.SetActive(false);
		surgerySceneObjects.VaccumDrag =false;
		surgerySceneObjects.NextButton.SetActive(true);
		surgerySceneObjects.sceneEndParticles.Play();
		surgerySceneObjects.bg.GetComponent<AudioSource>().Play();
	}
}
