/*
 * Runs a staged checkup in which each tool is used in turn: thermometer, stethoscope with ECG,
 * blood pressure, drip, oxygen, then injection. Tool buttons set a drag flag, and while the mouse
 * is held Update keeps the dragged tool under the pointer. The collider scripts clear those flags
 * and set the matching moveXOnPos flag, so Update then glides the tool onto its target. Update
 * also polls each stage's animator for a finish state; when one is reached it hides that stage and
 * enables the next button together with its Pressable flag. This gating makes the stages run in
 * fixed order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class checkupController : MonoBehaviour 
{

	public Canvas myCanvas;

	/// <summary>
	/// Reused as the out buffer for the pointer's canvas-local position on every frame of a drag.
	/// </summary>
	Vector2 pos;

	public GameObject character1;

	public GameObject character2;


	public GameObject nextBtn,balloons;

	public GameObject thermaAnimator, temprature, stethoBtn, stethoWire ,ecgMachine,ecgMachineBack,ecgCurrent;

	public GameObject bpBtn, bpMachine,bpNeedle,bpPump;

	public GameObject dripBtn, dripPointer, dripBottleStand;

	public GameObject oxyBtn, oxyCylinder,CylinderNeedle,oxySteam;

	public GameObject injBtn, injection, fluidBottle, fluidInBottle, injPointer;

	public bool thermaPressable, stethoPressable, bpPressable, bpPumpPressable, dripPressable, oxyPresable, 
				injPressable, injBtnPressable, dragTherma, dragStetho, moveThermaOnPos, 
				moveStethoOnPos, moveDripOnPos, dragDrip, dragOxy, moveOxyOnPos, dragInj, thermaAniFinish, 
				stethoAniFinish, bpAniFinish, oxyAniFinish, injAniFinish;

	public GameObject thermaPosition;

	public GameObject stethoPosition;

	public GameObject dripPosition;

	public GameObject oxyPosition;

	public Vector2 aPosition1 = new Vector2(3f,3f);

	/// <summary>
	/// A characterID of 1 shows character1, and any other value shows character2. Neither object is
	/// deactivated here.
	/// </summary>
	void Start()
	{
		if(GameManager.Instance.characterID == 1)
		{
			character1.SetActive(true);
		}
		else
		{
			character2.SetActive(true);
		}
	}
	void Update()
	{
		// MoveTowards caps each step at Time.deltaTime*100 world units and never overshoots. At 50
		// fps a step is at most 2 units. The flag stays set, so the tool keeps being held on the
		// target.
		if(moveThermaOnPos)
		{
			thermaAnimator.transform.position = Vector3.MoveTowards(thermaAnimator.transform.position, thermaPosition.transform.position,Time.deltaTime*100);
		}
		if(moveStethoOnPos)
		{

			stethoWire.transform.position = Vector3.MoveTowards(stethoWire.transform.position, stethoPosition.transform.position,Time.deltaTime*100);


		}
		if(moveDripOnPos)
		{

			dripBtn.transform.position = Vector3.MoveTowards(dripBtn.transform.position, dripPosition.transform.position,Time.deltaTime*100);


		}
		if(moveOxyOnPos)
		{
			oxyBtn.transform.position = Vector3.MoveTowards(oxyBtn.transform.position, oxyPosition.transform.position,Time.deltaTime*100);

		}
		// Only the first true flag in this else-if chain is followed. The screen point is
		// converted to the canvas's local space and then back to world space with TransformPoint,
		// which places the tool under the pointer.
		if(Input.GetMouseButton(0))
		{


			if(dragTherma)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle (myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
				thermaAnimator.transform.position = myCanvas.transform.TransformPoint(pos);
			}
			else if(dragStetho)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle (myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
				stethoWire.transform.position = myCanvas.transform.TransformPoint(pos);
			}
			else if(dragDrip)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle (myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
				dripBtn.transform.position = myCanvas.transform.TransformPoint(pos);
			}
			else if(dragOxy)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle (myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
				oxyBtn.transform.position = myCanvas.transform.TransformPoint(pos);
			}
			else if(dragInj)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle (myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
				injection.transform.position = myCanvas.transform.TransformPoint(pos);
			}
		}

		// Animator layer 0 is checked for the stage's finish state name. The animator stays in
		// that state, so the AniFinish flag makes each transition run only once. Because of the
		// else-if chain, at most one stage advances per frame.
		if(temprature.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("finishThermaAni") && !thermaAniFinish)
		{
			thermaAniFinish = true;
			thermaAnimator.SetActive(false);
			temprature.SetActive(false);
			stethoBtn.SetActive(true);
			stethoPressable = true;

		}
		else if(ecgCurrent.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("currentFinish") && !stethoAniFinish)
		{
			stethoAniFinish = true;
			ecgMachine.SetActive(false);
			ecgMachineBack.SetActive(false);
			ecgCurrent.SetActive(false);
			stethoBtn.SetActive(false);
			stethoWire.SetActive(false);
			bpBtn.SetActive(true);
			bpPressable = true;

		}
		else if(bpNeedle.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("needleAniFinish") && !bpAniFinish)
		{
			bpAniFinish = true;
			bpMachine.SetActive(false);
			bpNeedle.SetActive(false);
			bpPump.SetActive(false);
			bpNeedle.SetActive(false);
			dripBtn.SetActive(true);
			dripPressable = true;


		}
		else if(oxySteam.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("OxyAniFinish") && !oxyAniFinish)
		{
			oxyAniFinish = true;
			oxyBtn.SetActive(false);
			oxyCylinder.SetActive(false);
			oxySteam.SetActive(false);
			injBtn.SetActive(true);
			injBtnPressable = true;

		}
		else if(fluidInBottle.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("injAniFinish") && !injAniFinish)
		{
			injAniFinish = true;
			fluidBottle.SetActive(false);
			fluidInBottle.SetActive(false);
			injection.GetComponent<Animator>().enabled = false;

			StartCoroutine(enableDragInjection());
		}
	}
	/// <summary>
	/// Acts only while thermaPressable is set, and clears it so the button works once. Disabling
	/// the Animator freezes whatever it was driving, and the scale is reset to 1,1 before dragging
	/// starts.
	/// </summary>
	public void termaButton()
	{
		if(thermaPressable)
		{
			Debug.Log ("button is pressing");
			thermaPressable = false;
			thermaAnimator.GetComponent<Animator>().enabled = false;
			thermaAnimator.gameObject.transform.localScale = new Vector2(1f,1f);
			dragTherma = true;

		}
	}
	/// <summary>
	/// Shows the wire and its target and starts the drag. stethoColider ends the drag when the
	/// pointer reaches the target.
	/// </summary>
	public void stethoButton()
	{
		if(stethoPressable)
		{
			Debug.Log ("button is pressing");
			stethoPressable = false;
			stethoBtn.SetActive(false);
			stethoWire.SetActive(true);
			stethoPosition.SetActive(true);
			dragStetho = true;

		}
	}
	/// <summary>
	/// First step of the two-step blood pressure stage: it shows the equipment and arms
	/// bpPumpButton.
	/// </summary>
	public void bpButton()
	{
		if(bpPressable)
		{
			Debug.Log ("button is pressing");
			bpPumpPressable = true;
			bpPressable = false;
			bpBtn.SetActive(false);
			bpMachine.SetActive(true);
			bpNeedle.SetActive(true);
			bpPump.SetActive(true);
		}
	}
	/// <summary>
	/// Enabling the needle Animator starts the animation whose needleAniFinish state Update waits
	/// for.
	/// </summary>
	public void bpPumpButton()
	{
		if(bpPumpPressable)
		{
			Debug.Log ("button is pressing");
			bpPumpPressable = false;
			bpNeedle.GetComponent<Animator>().enabled = true;
			bpPump.GetComponent<Animator>().enabled = true;
		}
	}
	/// <summary>
	/// dripPointer is the object that dripColider matches by name to end this drag.
	/// </summary>
	public void dripButton()
	{
		if(dripPressable)
		{
			Debug.Log ("button is pressing");
			dripPointer.SetActive(true);
			dripPressable = false;
			dripBtn.GetComponent<Animator>().enabled = false;
			dripBtn.gameObject.transform.localScale = new Vector2(1f,1f);
			dragDrip = true;

		}
	}
	/// <summary>
	/// oxyPresable is set by dripColider once the drip stage is over.
	/// </summary>
	public void oxyButton()
	{
		if(oxyPresable)
		{
			Debug.Log ("button is pressing");
			oxyPresable = false;
			oxyBtn.GetComponent<Animator>().enabled = false;
			oxyBtn.gameObject.transform.localScale = new Vector2(1f,1f);
			dragOxy = true;
		}
	}
	/// <summary>
	/// Shows the syringe and the bottle, and arms injectionGpTool so that the syringe can be
	/// filled.
	/// </summary>
	public void injButton()
	{
		if(injBtnPressable)
		{
			Debug.Log ("button is pressing");
			injBtnPressable = false;
			injPressable = true;


			injBtn.SetActive(false);
			injection.SetActive(true);
			fluidBottle.SetActive(true);
			fluidInBottle.SetActive(true);
		}
	}
	/// <summary>
	/// Restarts the syringe animator at injectionFilling and starts the bottle animator. When the
	/// bottle animator reaches injAniFinish, Update hands the syringe over for dragging.
	/// </summary>
	public void injectionGpTool()
	{
		if(injPressable)
		{
			injPressable = false;
			injection.GetComponent<Animator>().enabled = true;
			injection.GetComponent<Animator>().Play("injectionFilling");
			injection.GetComponent<AudioSource>().Play();
			fluidInBottle.GetComponent<Animator>().enabled = true;

		}

	}
	IEnumerator enableDragInjection()
	{
		yield return new WaitForSeconds(1f);
		dragInj = true;
		injPointer.SetActive(true);
	}	

	/// <summary>
	/// Copies SaveplayerPrefs into StageSelected and stores it under "stagesUnlocked", which
	/// mainScene reads back on start.
	/// </summary>
	public void changeScene()
	{
		GameManager.Instance.StageSelected = GameManager.Instance.SaveplayerPrefs;
		PlayerPrefs.SetInt("stagesUnlocked",GameManager.Instance.StageSelected);
		Application.LoadLevel("LevelSelection");
	}
	/// <summary>
	/// Returns to level selection without saving progress.
	/// </summary>
	public void PreviousScene()
	{
		Application.LoadLevel("LevelSelection");
	}

}
