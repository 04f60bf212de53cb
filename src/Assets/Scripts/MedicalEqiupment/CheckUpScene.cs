/*
 * Runs the check-up scene. At start it shows one of two characters and flags the check-up on the
 * shared manager. Clicking a cap removes it and activates the matching tool's collider and
 * animator. The next button records a level id and raises the saved progress before returning to
 * level selection.
 */
using UnityEngine;

public class CheckUpScene : MonoBehaviour {
	
	public GameObject Chracter1;

	public GameObject Loading;

	public GameObject Chracter2;
	
	public GameObject BottleCap;

	public GameObject Injection;

	public GameObject DBcap;

	public GameObject Picker;
	// Use this for initialization
	void Start () {
	
		// A character value of 1 shows Chracter1, and any other value shows Chracter2.
		if (Tk2dGameManager.Instance.Chracter == 1)
		{
			Chracter1.SetActive (true);
			Chracter2.SetActive (false);
		}
		else
		{
			Chracter2.SetActive (true);
			Chracter1.SetActive (false);
		}
		Tk2dGameManager.Instance.isCheckup = true;
	}

	public void onBackClick()
	{
		Application.LoadLevel ("LevelSelection");
	}

	public void onBottleCapClick()
	{
		BottleCap.SetActive (false);
		Injection.GetComponent<BoxCollider> ().enabled = true;
		Injection.GetComponent<Animator> ().enabled = true;
	}

	public void onDBCapClick()
	{
		DBcap.SetActive (false);
		Picker.GetComponent<BoxCollider> ().enabled = true;
		Picker.GetComponent<Animator> ().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void onNextClick(GameObject MyButton)
	{
		
		// Disables the button component before saving and loading.
		MyButton.GetComponent<tk2dButton> ().enabled = false;
		int gameLevel = PlayerPrefs.GetInt ("GameLevel");
		if (Tk2dGameManager.Instance.Chracter == 1)
		{
			
			Tk2dGameManager.Instance.LevelId = 2;
			
			// Progress is only ever raised. For example, with character 1 a saved GameLevel of 1,
			// or 0 when the key is missing, becomes 3, while a saved 5 stays 5.
			if (gameLevel < 3)
			{
				PlayerPrefs.SetInt("GameLevel",3);
			}
		}
		
		else
		{
			
			Tk2dGameManager.Instance.LevelId = 6;
			
			if (gameLevel < 7)
			{
				PlayerPrefs.SetInt("GameLevel",7);
			}
		}
		
		Application.LoadLevel("LevelSelection");
	}
}
