/*
 * Runs the bandage step. BandichPressed arms a one-frame snap of BandichRoll onto NeedlePos, and
 * Update then turns the roll 8 degrees per frame until its local z angle passes 90, when it swaps
 * the roll for Bandich and BandagePerform. changeScene stores the chosen stage in PlayerPrefs
 * before it loads LastScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ApplyBandage : MonoBehaviour 
{
	public bool moveBandich;
	public bool dragBandich;
	public GameObject BandichRoll;
	public GameObject Bandich;
	public float toolEnd;
	public GameObject nextBtn;
	public GameObject balloons;
	public GameObject BandagePerform;
	public GameObject NeedlePos;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (dragBandich) 
		{
			dragBandich = false;
			BandichRoll.transform.position = NeedlePos.transform.position;
			moveBandich = true;
		} 
		else if(moveBandich)
		{
			// Starting from 0, twelve 8-degree turns reach 96, so the swap happens on the
			// thirteenth moving frame. localEulerAngles reports 0 to 360, so a start angle above
			// 90 swaps at once.
			if(BandichRoll.transform.localEulerAngles.z <= 90f)
			{
				BandichRoll.transform.Rotate (0,0,8);
			}
			else if(BandichRoll.transform.localEulerAngles.z > 90f)
			{
				moveBandich = false;
				Bandich.SetActive (true);
				BandichRoll.SetActive (false);
				BandagePerform.SetActive (true);
			}
		}
	}

	public void BandichPressed()
	{
		// Presses are ignored while a snap or rotation is in progress, so the sequence cannot
		// restart part-way.
		if (dragBandich == false && moveBandich == false) 
		{
			dragBandich = true;
			BandichRoll.GetComponent<Animator> ().enabled = false;
			BandichRoll.transform.localScale = new Vector3 (1,1);
			toolEnd = 1f;
		}
	}
	public void showNextBtn()
	{
		BandagePerform.SetActive (false);
		nextBtn.SetActive (true);
		balloons.SetActive (true);
	}
	public void changeScene()
	{
		// SaveplayerPrefs holds the stage picked in StageSelectionPressed, so finishing this scene
		// makes it both the selected stage and the unlocked stage.
		GameManager.Instance.StageSelected = GameManager.Instance.SaveplayerPrefs;
		PlayerPrefs.SetInt ("stagesUnlocked", GameManager.Instance.StageSelected);
		Application.LoadLevel ("LastScene");
	}

	public void PreviousScene()
	{
		// Steps back by build index, so the previous scene must sit just before this one in the
		// build order.
		Application.LoadLevel (Application.loadedLevel - 1);
	}
}
