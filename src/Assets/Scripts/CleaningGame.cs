/*
 * Lets the player drag a spray or vacuum tool across a UI canvas and switches scenes when asked.
 * The click handlers arm one tool each: they set its drag flag, stop its idle animation and enable
 * its 2D collider. From then on, Update moves the armed tool to the pointer on every frame the
 * left button is held. The dirty-food animators stay off until EnableDirtyFoodAnimator turns all
 * seven on together.
 */
using UnityEngine;
using UnityEngine.UI;

public class CleaningGame : MonoBehaviour
{
	public Canvas myCanvas;

	/// <summary>
	/// Canvas-local pointer position, refilled by each conversion in Update.
	/// </summary>
	Vector2 pos;

	public ParticleSystem sceneEndParticles;

	public GameObject bg;

	public GameObject Spray;

	public GameObject Vaccum;

	public GameObject NextButton;

	public ParticleSystem SprayParticle;

	public bool SprayDrag;

	public bool VaccumDrag;

	public GameObject DirtyFood1;

	public GameObject DirtyFood2;

	public GameObject DirtyFood3;

	public GameObject DirtyFood4;

	public GameObject DirtyFood5;

	public GameObject DirtyFood6;

	public GameObject DirtyFood7;

	public Vector2 aPosition1 = new Vector2(3.0f, 3.0f);

	void Start()
	{

	}

	void Update()
	{
		// GetMouseButton is true on every frame the button is held, not just the press frame, so
		// the tool tracks the pointer continuously. The spray is checked first, so if both flags
		// are set only the spray moves. Neither flag is cleared in this class, so once armed a
		// tool follows every later press.
		if (Input.GetMouseButton(0))
		{
			if (SprayDrag == true)
			{
				// Converts the screen pointer into the canvas's local space using the canvas
				// camera. TransformPoint then turns that back into a world position the tool can
				// take.
				RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
				Spray.transform.position = myCanvas.transform.TransformPoint(pos);
			}
			else if (VaccumDrag == true)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
				Vaccum.transform.position = myCanvas.transform.TransformPoint(pos);
			}
		}
	}

	public void EnableDirtyFoodAnimator()
	{
		DirtyFood1.GetComponent<Animator>().enabled = true;
		DirtyFood2.GetComponent<Animator>().enabled = true;
		DirtyFood3.GetComponent<Animator> ().enabled = true;
		DirtyFood4.GetComponent<Animator> ().enabled = true;
		DirtyFood5.GetComponent<Animator> ().enabled = true;
		DirtyFood6.GetComponent<Animator> ().enabled = true;
		DirtyFood7.GetComponent<Animator> ().enabled = true;
	}

	public void SprayClicked()
	{
		// The guard makes repeated clicks harmless: the particle plays and the collider is enabled
		// only on the first click.
		if (SprayDrag == false)
		{
			SprayDrag = true;
			Spray.GetComponent<Animator>().enabled = false;
			SprayParticle.Play();
			Spray.GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	public void VaccumClicked()
	{
		if (VaccumDrag == false)
		{
			VaccumDrag = true;
			Vaccum.GetComponent<Animator>().enabled = false;
			Vaccum.GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	public void changeScene()
	{
		// Copies the saved progress value into the selected stage and persists it under
		// "stagesUnlocked" before loading the level selection scene.
		GameManager.Instance.StageSelected = GameManager.Instance.SaveplayerPrefs;
		PlayerPrefs.SetInt ("stagesUnlocked", GameManager.Instance.StageSelected);
		Application.LoadLevel ("LevelSelection");
	}

	public void PreviousScene()
	{
		Application.LoadLevel ("LevelSelection");
	}
}
