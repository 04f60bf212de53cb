/*
 * Runs the surgery scene's bottle-cap step; on Next it saves progress and returns to level
 * selection.
 */
using UnityEngine;

public class SurgeryScript : MonoBehaviour {
	public GameObject Picker;
	public GameObject Loading;
	public GameObject BottleCap;
	// Use this for initialization
	void Start () {
		Tk2dGameManager.Instance.isCheckup = false;
	}
	
	/// <summary>
	/// Removing the cap is what turns on the Picker's collider and animation.
	/// </summary>
	public void onBottleCapClick()
	{
		BottleCap.SetActive (false);
		Picker.GetComponent<BoxCollider>().enabled=true;
		Picker.GetComponent<Animator>().enabled=true;

	}	

	public void onBackClick()
	{
		Application.LoadLevel ("LevelSelection");

	}
	// Update is called once per frame
	void Update () {

	}
	public void onNextClick (GameObject MyButton) {
		MyButton.GetComponent<tk2dButton> ().enabled = false;
		
		int gameLevel = PlayerPrefs.GetInt ("GameLevel");
		// Same pattern as dress-up: character 1 sets LevelId 3 and unlocks at least 4 levels,
		// character 2 sets 7 and at least 8.
		if (Tk2dGameManager.Instance.Chracter == 1) {
			
			Tk2dGameManager.Instance.LevelId = 3;
			if(gameLevel<4){
				PlayerPrefs.SetInt ("GameLevel", 4);
			}
		} else {
			Tk2dGameManager.Instance.LevelId = 7;
			if(gameLevel<8){
				PlayerPrefs.SetInt ("GameLevel", 8);
			}
		}
		Application.LoadLevel ("LevelSelection");
		
	}
}
