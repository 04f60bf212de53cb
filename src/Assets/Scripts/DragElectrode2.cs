/*
 * Drags a second electrode onto its own Pointer. Pickup swaps the mesh for ElectrodeAfterPick and
 * hides the particles, and releasing it before a hit tweens it back to rest. A hit locks it in
 * place, and if ElectrodeAfterPick2 is active it runs the machine chain through ShowXrayAnim,
 * ShowXrayPointer, RemoveMachine and onComplete, with Update fading Background in meanwhile.
 * onComplete shows the particles again, moves Machine, the electrode and ElectrodeAfterPick2 off
 * screen and slides NextButton to x 2.33.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragElectrode2 : MonoBehaviour
{
	Vector3 screenPoint;
	Vector3 offset;
	public GameObject Pointer;
	public GameObject ElectrodeAfterPick;
	public GameObject ElectrodeAfterPick2;
	public GameObject Background;
	public GameObject Machine;
	public GameObject Xray;
	public GameObject XrayPointer;
	public GameObject NextButton;
	public GameObject ToolParticle;
	public GameObject BaloonParticle;

	private bool isDrag;
	private bool isMachine;

	void OnMouseDown()
	{
		if (!isDrag)
		{
			this.BaloonParticle.SetActive(false);
			ToolParticle.SetActive(false);
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			// The Pointer sits at (1.94, -1.94); on a hit the electrode tweens to (2.3528, -2.21)
			// over 0.3 s.
			Pointer.transform.position = new Vector3(1.94f, -1.94f, 0f);
			gameObject.GetComponent<MeshRenderer>().enabled=false;
			ElectrodeAfterPick.gameObject.SetActive(true);
			gameObject.GetComponent<Animator>().enabled=false;
			Pointer.SetActive(true);
		}
	}

	void OnMouseUp()
	{
		if (!isDrag)
		{
			// The rest spot for this electrode is (1.1, -4.4), reached in 0.3 s.
			iTween.MoveTo(gameObject, iTween.Hash("x", 1.1f, "y", -4.4f, "time", 0.3f));
			gameObject.GetComponent<MeshRenderer>().enabled=true;
			ElectrodeAfterPick.gameObject.SetActive(false);
			gameObject.GetComponent<Animator>().enabled=true;
			Pointer.SetActive(false);
		}
	}

	public void ShowXrayPointer()
	{
		XrayPointer.SetActive(true);
		iTween.ScaleTo(XrayPointer,iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.3f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "oncompleteTarget", gameObject,"oncomplete","RemoveMachine"));
	}

	public void RemoveMachine()
	{
		// Machine already stands at x -0.3, so this two-second tween only delays the onComplete
		// callback.
		iTween.MoveTo(Machine, iTween.Hash("x",-0.3f, "time", 2f, "easetype", iTween.EaseType.linear,"oncompleteTarget", gameObject,"oncomplete","onComplete"));
	}


	public void ShowXrayAnim()
	{
		Xray.SetActive(true);
		iTween.MoveTo(Machine, iTween.Hash("x",-0.3f, "time", 0.5f, "easetype", iTween.EaseType.linear,"oncompleteTarget", gameObject,"oncomplete","ShowXrayPointer"));
		
	}
	void OnMouseDrag()
	{

		if (isDrag)
			return;
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
		{
			Pointer.SetActive(false);
			iTween.MoveTo(gameObject, iTween.Hash("x",2.3528f, "y", -2.21f, "time", 0.3f));
			// Without ElectrodeAfterPick2 active, the electrode stays placed and no machine tween,
			// Background fade or onComplete is started here.
			if (ElectrodeAfterPick2.activeSelf) {
				iTween.MoveTo (Machine, iTween.Hash ("x", -0.3f, "time", 1f, "easetype", iTween.EaseType.linear, "oncompleteTarget", gameObject, "oncomplete", "ShowXrayAnim"));
				isMachine=true;
			}
			isDrag = true ;
		}
	}

	void Update()
	{
		if (isMachine) {
			if (Background.GetComponent<tk2dSprite> ().color.a < 1) {
				// Adds 0.01 alpha per frame, so a fully transparent Background is fully visible
				// after about 100 frames.
				Background.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, Background.GetComponent<tk2dSprite> ().color.a + 0.01f);
			}
		}
	}

	void onComplete()
	{
		// The particles hidden on pickup are shown again before the scene is cleared and the
		// component destroys itself.
		this.BaloonParticle.SetActive(true);
		ToolParticle.SetActive(true);
		Background.SetActive (false);
		iTween.MoveTo(Machine, iTween.Hash("x",-8f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(gameObject, iTween.Hash("x",-8f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(ElectrodeAfterPick2, iTween.Hash("x",-8f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(NextButton, iTween.Hash("x",2.33f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		Destroy(gameObject.GetComponent<DragElectrode2>());
	}
}
