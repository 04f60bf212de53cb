/*
 * Unlocks level buttons from the saved GameLevel, marks a current level with Shadow, and routes
 * each button to its scene. Buttons one to four set Chracter to 1 and buttons five to eight set it
 * to 2, and Tk2dGameManager carries that choice across the scene load.
 */
using UnityEngine;
using Firebase.Analytics; 
public class LevelSelection : MonoBehaviour {
	public GameObject BackPopup;
	public GameObject Buttons;
	public GameObject Locks;
	public GameObject Shadow;
	private int GameLevel;
	// Use this for initialization
	void Start () {
		FirebaseAnalytics.LogEvent ("LevelSelection");
		AdsCalling.Instance.ShowInterstitial ();
		// GetInt gives 0 when the key is absent, so on a first run the loop unlocks nothing and
		// Shadow stays where it is.
		GameLevel = PlayerPrefs.GetInt ("GameLevel");
		
		// GameLevel counts unlocked levels: a value of 2 enables button children 0 and 1 and hides
		// lock children 0 and 1.
		for(int i=0; i<GameLevel;i++)
		{
			Buttons.transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
			Locks.transform.GetChild(i).gameObject.SetActive(false);
		}
		if (GameLevel > 0) {
			Shadow.transform.position = Buttons.transform.GetChild (GameLevel-1).transform.position;
		}
		
		// LevelId, set when DressUp or SurgeryScene is finished, overrides the default spot; after
		// character 1's dress-up it is 1, so Shadow moves to the second button.
		if (Tk2dGameManager.Instance.LevelId != 0) {
			Shadow.transform.position= Buttons.transform.GetChild(Tk2dGameManager.Instance.LevelId).transform.position;
		}
	}
	
	public void onLevel1Click()
	{
		FirebaseAnalytics.LogEvent ("Dressupcharacetr1");
		Tk2dGameManager.Instance.Chracter = 1;
		Application.LoadLevel ("DressUp");
	}
	
	public void onLevel2Click()
	{
		FirebaseAnalytics.LogEvent ("ChackUpPatient1");
		Tk2dGameManager.Instance.Chracter = 1;
		Application.LoadLevel ("WristCheckUp");
	}
	
	public void onLevel3Click()
	{
		FirebaseAnalytics.LogEvent ("SurgeryScenePatient1");
		Tk2dGameManager.Instance.Chracter = 1;
		
		Application.LoadLevel ("SurgeryScene");
	}
	public void onLevel4Click()
	{
		FirebaseAnalytics.LogEvent ("MiniGame");
		Tk2dGameManager.Instance.Chracter = 1;
		Application.LoadLevel ("MiniGame");
	}
	public void onLevel5Click()
	{
		FirebaseAnalytics.LogEvent ("Dressupcharacetr2");
		Tk2dGameManager.Instance.Chracter = 2;
		Application.LoadLevel ("DressUp");
	}
	
	public void onLevel6Click()
	{
		FirebaseAnalytics.LogEvent ("ChackUpPatient2");
		Tk2dGameManager.Instance.Chracter = 2;
		Application.LoadLevel ("WristCheckUp");
	}
	
	public void onLevel7Click()
	{
		FirebaseAnalytics.LogEvent ("SurgeryScenePatient2");
		Tk2dGameManager.Instance.Chracter = 2;		
		Application.LoadLevel ("SurgeryScene");
	}
	public void onLevel8Click()
	{
		FirebaseAnalytics.LogEvent ("MiniGame");
		Tk2dGameManager.Instance.Chracter = 2;
		Application.LoadLevel ("MiniGame");
	}
	public void onHomeClick()
	{
		BackPopup.SetActive (true);
	}
	
	public	void Yes()
	{
		FirebaseAnalytics.LogEvent ("HOmeClicked");
		Application.LoadLevel ("MainMenu");
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {

			BackPopup.SetActive(false);
			
		}
	}
}
