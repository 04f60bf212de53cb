/*
 * Acts as the shared drop target for four surgery tools. On a trigger with CollisionObject, the
 * first drag flag set on surgeryScene picks the step, checked in the order right joiner, left
 * joiner, wrench, needle. Each step clears its flag, disables this collider and starts a timed
 * coroutine that activates the next tool or its flags. During the wrench step this object hops
 * across four nut positions while Update swings Rench. The needle step walks NeedlePerform through
 * StichingPositions and then deactivates this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BoneJoinerCollider : MonoBehaviour
{
	public surgeryScene surgerySceneObjects;
	/// <summary>
	/// Set by startRenchFunction for the roughly 10 seconds the wrench works the nuts. Update
	/// swings Rench only while this is true.
	/// </summary>
	public bool renchRotationStart;
	public GameObject CollisionObject;
	/// <summary>
	/// Swing direction flags. Both start false, so no rotation happens until an Update finds the
	/// angle at or below 1 or at or above 40 and picks a direction.
	/// </summary>
	public bool RotationIncreaseFlag;
	public bool RotationDecreseFlag;

	void Update()
	{
		if (renchRotationStart == true) 
		{

			if (RotationIncreaseFlag == true) 
			{
				Debug.Log ("ciming in <= 0.2");
				// The wrench swings up at 7 degrees per frame and back at 3. From 0, six steps
				// reach 42, and fourteen steps bring it back to exactly 0, which flips the
				// direction again.
				surgerySceneObjects.Rench.transform.Rotate (0, 0, 7);
			} else if (RotationDecreseFlag == true) 
			{
				Debug.Log ("ciming in >= 40.0");
				surgerySceneObjects.Rench.transform.Rotate (0, 0, -3);
			}

			if (surgerySceneObjects.Rench.transform.localEulerAngles.z <= 1.0f) 
			{
				RotationIncreaseFlag = true;
				RotationDecreseFlag = false;
			} 
			else if (surgerySceneObjects.Rench.transform.localEulerAngles.z >= 40.0f) 
			{
				RotationDecreseFlag = true;
				RotationIncreaseFlag = false;
			} 

		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// If more than one drag flag were set at once, the order of these checks decides which
		// tool wins.
		if (other.gameObject == CollisionObject) 
		{
			if (surgerySceneObjects.dragBoneJoinerRight == true) 
			{
				Debug.Log ("colliding right");
				surgerySceneObjects.dragBoneJoinerRight = false;
				surgerySceneObjects.moveBjoinR = true;
				surgerySceneObjects.BjoinerCanBepressed = true;
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.GetComponent<Image> ().enabled = false;
				surgerySceneObjects.BoneJoinerRightPos.GetComponent<Image> ().enabled = false;
				surgerySceneObjects.BoneJoinerRightPos.GetComponent<Animator> ().enabled = false;
				surgerySceneObjects.BoneJoinerRightApply.SetActive (true);
				StartCoroutine (showBoneJoinerLeft ());
			}
			else if (surgerySceneObjects.dragBoneJoinerleft == true) 
			{
				Debug.Log ("colliding right");
				surgerySceneObjects.dragBoneJoinerleft = false;
				surgerySceneObjects.moveBjoinL = true;
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				surgerySceneObjects.BoneJoinerLeftApply.SetActive (true);
				surgerySceneObjects.BoneJoinerLeftPos.GetComponent<Image> ().enabled = false;
				surgerySceneObjects.BoneJoinerLeftPos.GetComponent<Animator> ().enabled = false;
				gameObject.GetComponent<Image> ().enabled = false;
				StartCoroutine (LeftBjoinOnPos ());
			}
			else if (surgerySceneObjects.dragRench == true) 
			{
				Debug.Log ("colliding rench");
				surgerySceneObjects.dragRench = false;
				surgerySceneObjects.RenchCanBepressed = true;
				surgerySceneObjects.renchFuncStart = true;
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.GetComponent<AudioSource> ().Play ();
				StartCoroutine (startRenchFunction ());
			}
			else if (surgerySceneObjects.dragNeedle == true) 
			{
				Debug.Log ("colliding Needle");
				surgerySceneObjects.dragNeedle = false;
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.GetComponent<Image> ().enabled = false;
				surgerySceneObjects.moveNeedle = true;
				surgerySceneObjects.NeedlePerform.SetActive (true);
				StartCoroutine (startStichingFunction ());		

			}
		}
	}
	/// <summary>
	/// One second after the right joiner lands, it stops moving it and shows BoneJoinerLeft with
	/// dragging enabled. A second later it stops that object's Animator and resets its scale to 1.
	/// </summary>
	IEnumerator showBoneJoinerLeft()
	{
		yield return new WaitForSeconds (1f);
		surgerySceneObjects.moveBjoinR = false;
		surgerySceneObjects.BoneJoinerLeft.SetActive (true);
		surgerySceneObjects.dragBoneJoinerleft = true;
		yield return new WaitForSeconds (1f);
		surgerySceneObjects.BoneJoinerLeft.GetComponent<Animator> ().enabled = false;
		surgerySceneObjects.BoneJoinerLeft.transform.localScale = new Vector3 (1,1);
	}

	/// <summary>
	/// One second after the left joiner is placed, the wrench appears, which opens the wrench
	/// branch of the trigger handler.
	/// </summary>
	IEnumerator LeftBjoinOnPos()
	{
		yield return new WaitForSeconds (1f);
		surgerySceneObjects.moveBjoinL = false;
		surgerySceneObjects.Rench.SetActive (true);
	}


	/// <summary>
	/// Moves this target onto nut1Pos through nut4Pos, 2.5 seconds apart, while Update swings
	/// Rench. After 10.5 seconds in total it stops the sound and swing, sets moveRench, starts
	/// WoundAnimation, and hides the wound, joiners, openner and bones.
	/// </summary>
	IEnumerator startRenchFunction()
	{
		yield return new WaitForSeconds (0.5f);
		// This copies localPosition, so this object and the nut markers must share the same parent
		// space for the positions to line up.
		gameObject.GetComponent<RectTransform> ().localPosition = surgerySceneObjects.nut1Pos.GetComponent<RectTransform> ().localPosition;
		renchRotationStart = true;
		yield return new WaitForSeconds (2.5f);
		gameObject.GetComponent<RectTransform> ().localPosition = surgerySceneObjects.nut2Pos.GetComponent<RectTransform> ().localPosition;
		yield return new WaitForSeconds (2.5f);
		gameObject.GetComponent<RectTransform> ().localPosition = surgerySceneObjects.nut3Pos.GetComponent<RectTransform> ().localPosition;
		yield return new WaitForSeconds (2.5f);
		gameObject.GetComponent<RectTransform> ().localPosition = surgerySceneObjects.nut4Pos.GetComponent<RectTransform> ().localPosition;
		yield return new WaitForSeconds (2.5f);
		gameObject.GetComponent<AudioSource> ().Stop ();
		renchRotationStart = false;
		surgerySceneObjects.moveRench = true;
		surgerySceneObjects.WoundAnimation.SetActive (true);
		surgerySceneObjects.wound.SetActive (false);
		surgerySceneObjects.woundRing.SetActive (false);
		surgerySceneObjects.BoneJoinerLeft.SetActive (false);
		surgerySceneObjects.BoneJoinerRight.SetActive (false);
		surgerySceneObjects.BoneJoinerLeftApply.SetActive (false);
		surgerySceneObjects.BoneJoinerRightApply.SetActive (false);
		surgerySceneObjects.woundOpenner.SetActive (false);
		surgerySceneObjects.Bones.SetActive (false);

	}

	/// <summary>
	/// Uses StichingPositions indices 0 through 6, so the array needs at least seven entries. The
	/// whole routine takes 13.5 seconds before it sets moveNeedleOut and deactivates this object.
	/// </summary>
	IEnumerator startStichingFunction()
	{
		surgerySceneObjects.WoundAnimation.GetComponent<Animator>().enabled = true;
		// Each MoveTowards call runs once rather than every frame, so it moves the needle at most
		// deltaTime times 700 units. At 60 frames per second that is about 11.7 units toward the
		// target.
		surgerySceneObjects.NeedlePerform.transform.position = Vector3.MoveTowards (surgerySceneObjects.NeedlePerform.transform.position, surgerySceneObjects.StichingPositions[1].transform.position,Time.deltaTime*700);
		yield return new WaitForSeconds (0.5f);
		surgerySceneObjects.NeedlePerform.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (1.5f);
		surgerySceneObjects.NeedlePerform.transform.position = Vector3.MoveTowards (surgerySceneObjects.NeedlePerform.transform.position, surgerySceneObjects.StichingPositions[2].transform.position,Time.deltaTime*700);
		yield return new WaitForSeconds (2f);
		surgerySceneObjects.NeedlePerform.transform.position = Vector3.MoveTowards (surgerySceneObjects.NeedlePerform.transform.position, surgerySceneObjects.StichingPositions[3].transform.position,Time.deltaTime*700);
		yield return new WaitForSeconds (2f);
		surgerySceneObjects.NeedlePerform.transform.position = Vector3.MoveTowards (surgerySceneObjects.NeedlePerform.transform.position, surgerySceneObjects.StichingPositions[4].transform.position,Time.deltaTime*700);
		yield return new WaitForSeconds (2f);
		surgerySceneObjects.NeedlePerform.transform.position = Vector3.MoveTowards (surgerySceneObjects.NeedlePerform.transform.position, surgerySceneObjects.StichingPositions[5].transform.position,Time.deltaTime*700);
		yield return new WaitForSeconds (2f);
		surgerySceneObjects.NeedlePerform.transform.position = Vector3.MoveTowards (surgerySceneObjects.NeedlePerform.transform.position, surgerySceneObjects.StichingPositions[6].transform.position,Time.deltaTime*700);
		yield return new WaitForSeconds (2f);
		surgerySceneObjects.NeedlePerform.transform.position = Vector3.MoveTowards (surgerySceneObjects.NeedlePerform.transform.position, surgerySceneObjects.StichingPositions[0].transform.position,Time.deltaTime*700);
		surgerySceneObjects.NeedlePerform.GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (1.5f);
		surgerySceneObjects.moveNeedleOut = true;
		gameObject.SetActive (false);

	}

	/// <summary>
	/// Plays NeedlePerform's AudioSource. A call made while the clip is playing restarts it.
	/// </summary>
	public void PlayStichSound()
	{
		surgerySceneObjects.NeedlePerform.GetComponent<AudioSource> ().Play ();
	}
}
