/*
 * Runs a two-phase syringe task in which Filler's vertical scale stands for the fill level. While
 * that scale is below 1, dragging onto Bottle locks input and starts the iTween callback chain
 * FillInjection, FillWithMedic, MoveToOriginalPosition and OpenDrag, which fills the syringe,
 * drops the bottle and unlocks clicks again. When the scale is exactly 1, dragging
 * InjectionCollider onto Pointer chains injectPatient, MoveToTray and onComplete, which empty the
 * syringe, move it away, show the next button and balloons, and remove this component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragInjection : MonoBehaviour 
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject InjectionCollider;
	public GameObject Bottle;
	public GameObject Pullar;
	public GameObject Filler;
	public GameObject Pointer;
	public GameObject CottonEffect;
	public GameObject Baloons;
	public GameObject ToolParticle;
	public GameObject NextButton;
	private bool isDrag;
	private bool isFill;
	/// <summary>
	/// Blocks OnMouseDown and OnMouseUp while a scripted tween sequence runs, while isDrag blocks
	/// OnMouseDrag.
	/// </summary>
	private bool iscollide;

	void OnMouseDown()
	{
		if(!iscollide)
		{
			// Phase one leaves isDrag true and OpenDrag clears only iscollide, so dragging is
			// re-enabled here on the next press.
			isDrag = false;
			ToolParticle.SetActive(false);
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			gameObject.GetComponent<Animator>().enabled=false;
			gameObject.transform.localScale = new Vector3(1f,1f,1f);
			if(Filler.transform.localScale.y == 1f)
			{
				Pointer.transform.position = new Vector3(1.97f,-1.48f,0f);
				// Stops the pulsing ScaleTo loop started by OpenDrag or StartAnim before scaling
				// back to 1.
				iTween.Stop(gameObject,"ScaleTo");
				iTween.ScaleTo(gameObject,iTween.Hash("x",1f,"y",1f,"time",0.3f));
				iTween.RotateTo(gameObject,iTween.Hash("z",300f,"time",0.3f));
				Pointer.SetActive(true);
			}
		}
	}
	public void FillInjection()
	{
		// Each step names the next one through oncomplete, which iTween sends to gameObject when
		// the tween ends, so the order holds without any polling in Update.
		iTween.MoveTo(gameObject,iTween.Hash("y",gameObject.transform.position.y - 0.5f,"time",0.7f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","FillWithMedic"));
	}
	public void FillWithMedic()
	{
		gameObject.GetComponent<AudioSource>().enabled = true;
		iTween.MoveTo(Pullar,iTween.Hash("y",Pullar.transform.position.y+0.8f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Filler,iTween.Hash("y",1f,"time",1f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","MoveToOriginalPosition"));
	}
	public void MoveToOriginalPosition()
	{
		gameObject.GetComponent<AudioSource>().enabled = false;
		iTween.MoveTo(Bottle,iTween.Hash("y",-9f,"time",0.5f,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(gameObject,iTween.Hash("z",270f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(gameObject,iTween.Hash("x",0.5f,"y",-3.7f,"time",1f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","OpenDrag"));
	}
	public void OpenDrag()
	{
		gameObject.transform.localScale = new Vector3(1f,1f,1f);
		iscollide = false;
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.1f,"y",1.1f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
	void OnMouseUp()
	{
		if(!iscollide)
		{	
			Pointer.SetActive(false);
			// A syringe that is not yet full goes back to (1.2, -3.7) and resumes its animator,
			// and a full one goes to (0.5, -3.7) and starts pulsing through StartAnim.
			if(Filler.transform.localScale.y < 1f)
			{
				iTween.MoveTo(gameObject,iTween.Hash("x",1.2f,"y",-3.7f,"time",0.3f));
				gameObject.GetComponent<Animator>().enabled=true;
			}
			else
			{
				iTween.RotateTo(gameObject,iTween.Hash("z",270f,"time",0.3f));
				iTween.MoveTo(gameObject,iTween.Hash("x",0.5f,"y",-3.7f,"time",0.3f));
				iTween.ScaleTo(gameObject,iTween.Hash("x",1f,"y",1f,"time",0.3f,"oncompletetarget",gameObject,"oncomplete","StartAnim"));
			}
		}
	}

	public void StartAnim()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.1f,"y",1.1f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}

	public void injectPatient()
	{
		gameObject.GetComponent<AudioSource>().enabled = true;
		isFill = true;
		// Pullar moves +0.67 in x and +0.4 in y while Filler shrinks to 0 over the same second.
		iTween.MoveTo(Pullar,iTween.Hash("x",Pullar.transform.position.x + 0.67f, "y",Pullar.transform.position.y+0.4f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Filler,iTween.Hash("y",0f,"time",1f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","MoveToTray"));
	}
	public void MoveToTray()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",-8f,"time",1f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","onComplete"));
	}
	void OnMouseDrag()
	{
		if(isDrag)	return;
		gameObject.GetComponent<Animator>().enabled=false;
		Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 mousePosition =	Camera.main.ScreenToWorldPoint(mousePoint) + offset;
		transform.position = mousePosition;

		// Both checks read the same scale within one frame, so at most one phase can trigger per
		// drag frame.
		if(Filler.transform.localScale.y < 1f)
		{
			if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(Bottle.GetComponent<BoxCollider>().bounds))
			{
				isDrag = true;
				iscollide = true;
				iTween.RotateTo(gameObject,iTween.Hash("z",180f,"time",1f,"easetype",iTween.EaseType.linear));
				iTween.MoveTo(gameObject,iTween.Hash("x",-0.92f,"y",-1.8f,"time",1f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","FillInjection"));
			}
		}
		if(Filler.transform.localScale.y == 1f)
		{
			// Tests InjectionCollider rather than this object's own box against Pointer, which
			// OnMouseDown placed at (1.97, -1.48).
			if(InjectionCollider.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
			{
				iscollide = true;
				isDrag = true;
				Pointer.SetActive(false);
				iTween.RotateTo(gameObject,iTween.Hash("z",300f,"time",1f,"easetype",iTween.EaseType.linear));
				iTween.MoveTo(gameObject,iTween.Hash("x",1.075f,"y",-1.976f,"time",1f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","injectPatient"));
			}
		}
	}
		void Update()
		{
		}
	void onComplete()
	{
		CottonEffect.SetActive(false);
		iTween.MoveTo(NextButton,iTween.Hash("x",2.33f,"time",1f,"easetype",iTween.EaseType.linear));
		ToolParticle.SetActive(true);
		Baloons.SetActive(true);
		// This is the last step of the chain, and after it none of the syringe's mouse handlers
		// run.
		Destroy(gameObject.GetComponent<DragInjection>());
	}
}
