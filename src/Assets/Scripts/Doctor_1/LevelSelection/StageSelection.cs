/*
 * Start raises stagesUnlocked to StageSelected, locks every level above it and re-enables the
 * selected level, showing a loading image and ad as LastScene does. StageSelectionPressed records
 * the stage in SaveplayerPrefs and loads one of four scenes, with stages 1 to 4 and 5 to 8 sharing
 * the same scenes.
 */
using UnityEngine;
using UnityEngine.UI;
public class StageSelection : MonoBehaviour {

	// Use this for initialization
	public GameObject[] levels;
	public GameObject lodingImage;
	void Start () 
	{
		lodingImage.SetActive(true);
		Invoke("LoadingImageDisappear",3f);
		Invoke("ShowAdInterstitial",0.5f);
		if (GameManager.Instance.stagesUnlocked < GameManager.Instance.StageSelected)
		{
			GameManager.Instance.stagesUnlocked = GameManager.Instance.StageSelected;
		}

		// Locking begins one past stagesUnlocked. With stagesUnlocked 2 and 9 levels, indices 3 to
		// 8 get disabled buttons, stopped animators and their lock child shown.
		for(int i = GameManager.Instance.stagesUnlocked; i < levels.Length -1 ; i++)
		{
			levels [i+1].GetComponent <Button> ().interactable = false;
			levels [i+1].GetComponent <Animator> ().enabled = false;
			levels [i+1].transform.GetChild (0).gameObject.SetActive (true);
		}
		levels [GameManager.Instance.StageSelected].GetComponent <Animator> ().enabled = true;
		levels [GameManager.Instance.StageSelected].transform.GetChild (0).gameObject.SetActive (false);
		levels [GameManager.Instance.StageSelected].GetComponent <Button> ().interactable = true;
	}


	private void LoadingImageDisappear()
	{
		lodingImage.SetActive(false);
	}
	private void ShowAdInterstitial()
	{
		AdsCalling.Instance.ShowInterstitial();
	}

	public void StageSelectionPressed(int stage)
	{
		// StageSelected is not changed here, so the logged value is the stage selected earlier.
		GameManager.Instance.SaveplayerPrefs = stage;
		// A stage outside 1 to 8 only updates SaveplayerPrefs and loads no scene.
		if(stage ==1 || stage==5)
		{
			Debug.Log ("Coming in 1 success" + GameManager.Instance.StageSelected);
			Application.LoadLevel ("WristCheckup");
		}else if(stage ==2 || stage==6)
		{
			Debug.Log ("Coming in 2 success" + GameManager.Instance.StageSelected);
			Application.LoadLevel ("SurgeryScene");
		}else if(stage ==3 || stage==7)
		{
			Debug.Log ("Coming in 3 success" + GameManager.Instance.StageSelected);
			Application.LoadLevel ("MiniGame");
		}else if(stage ==4 || stage==8)
		{
			Debug.Log ("Coming in 3 success" + GameManager.Instance.StageSelected);
			Application.LoadLevel ("bandageScene");
		}
		


	}

	public void characterNumber(int character)
	{
		GameManager.Instance.characterID = character;
	}
		
	public void changeScene()
	{
		Application.LoadLevel (Application.loadedLevel -1);

	}
}
