/*
 * The object named stethoPointer hitting this target ends the stethoscope drag and shows the ECG
 * machine. After 1 s the current animation and its sound start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class stethoColider : MonoBehaviour 
{
	public checkupController checkupSceneObjects;
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.transform.name == "stethoPointer")
		{
			Debug.Log ("colliding");
			checkupSceneObjects.dragStetho = false;
			checkupSceneObjects.moveStethoOnPos = true;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			checkupSceneObjects.stethoPosition.SetActive(false);
			checkupSceneObjects.ecgMachine.SetActive(true);
			checkupSceneObjects.ecgMachineBack.SetActive(true);
			checkupSceneObjects.ecgCurrent.SetActive(true);
			StartCoroutine(showECGmachine());
		}
	}	
	IEnumerator showECGmachine()
	{	
		yield return new WaitForSeconds(1f);
		checkupSceneObjects.stethoPosition.SetActive(false);
		// When this animator reaches currentFinish, checkupController hides the ECG and unlocks
		// blood pressure.
		checkupSceneObjects.ecgCurrent.GetComponent<Animator>().enabled = true;
		checkupSceneObjects.ecgCurrent.GetComponent<AudioSource>().Play();

	}
}
