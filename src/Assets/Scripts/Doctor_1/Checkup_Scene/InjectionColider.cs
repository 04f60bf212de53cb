/*
 * When the object named injectionPointer hits this object, it ends the injection drag on the
 * shared checkupController and hides the pointer. It then disables this collider and plays the
 * injectionPerforming animation and sound. Two seconds later showNextBtn reveals the balloons and
 * next button and hides the injection.
 */
using UnityEngine;
using System.Collections;

public class InjectionColider : MonoBehaviour 
	{
		public checkupController checkupSceneObjects;

		void OnCollisionEnter2D(Collision2D other)
		{
			if (other.transform.name == "injectionPointer") 
			{
				Debug.Log ("colliding");
				checkupSceneObjects.dragInj = false;
				checkupSceneObjects.injPointer.SetActive (false);
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				checkupSceneObjects.injection.GetComponent<Animator> ().enabled = true;
				checkupSceneObjects.injection.GetComponent<Animator>().Play("injectionPerforming");
				checkupSceneObjects.injection.GetComponent<AudioSource>().Play();
				StartCoroutine(showNextBtn());
			}	
		}

		IEnumerator showNextBtn()
		{
			yield return new WaitForSeconds (2f);
			checkupSceneObjects.balloons.SetActive (true);
			checkupSceneObjects.nextBtn.SetActive (true);
			checkupSceneObjects.injection.SetActive (false);
		}


	}
