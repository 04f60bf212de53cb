/*
 * Shows the dress-up character chosen in level selection; on Next it records progress and returns
 * to level selection.
 */
using UnityEngine;
using Firebase.Analytics;
public class DressUpScene : MonoBehaviour {
	public GameObject Loading;
	public GameObject Chracter1;
	public GameObject Chracter2;
	// Use this for initialization
	void Start () {
	
		if (Tk2dGameManager.Instance.Chracter == 1) {
			Chracter1.SetActive(true);
			Chracter2.SetActive(false);

		} else {
			Chracter1.SetActive(false);
			Chracter2.SetActive(true);
		}
	}
	public void onbackbuttonclick()
	{
		Application.LoadLevel ("LevelSelection");
	}
	// Update is called once per frame
	void Update () {

	}
	public void onNextClick (GameObject MyButton) {
		MyButton.GetComponent<tk2dButton> ().enabled = false;
		
		int gameLevel = PlayerPrefs.GetInt ("GameLevel");
		// Character 1 finishes level index 1 and character 2 index 5; GameLevel is only raised,
		// never lowered, so replaying an earlier level keeps later unlocks.
		if (Tk2dGameManager.Instance.Chracter == 1) {
			
			Tk2dGameManager.Instance.LevelId = 1;
			if(gameLevel<2){
				PlayerPrefs.SetInt ("GameLevel", 2);
			}
		} else {
			Tk2dGameManager.Instance.LevelId = 5;
			if(gameLevel<6){
				PlayerPrefs.SetInt ("GameLevel", 6);
			}
		}
		Application.LoadLevel ("LevelSelection");
		
	}
}
