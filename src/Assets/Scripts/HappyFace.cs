/*
 * End screen of a patient's run: it requests a cross-promotion and shows buttons by character,
 * with character 1 getting Next Patient and character 2 getting Home, Rate and More Fun.
 */
using UnityEngine;

public class HappyFace : MonoBehaviour {
	public GameObject NextSurgeryPopup;
	public GameObject Chracter1;
	public GameObject Chracter2;
	public GameObject NextPatient;
	public GameObject HomeButton;
	public GameObject Rate;
	public GameObject MoreFun;
	// Use this for initialization
	void Start () {
		AdsCalling.Instance.ShowCrossPromotion ();
	
		if (Tk2dGameManager.Instance.Chracter == 1) {
			Chracter1.SetActive(true);
			Chracter2.SetActive(false);
			NextPatient.SetActive(true);
			HomeButton.SetActive(false);
			Rate.SetActive(false);
			MoreFun.SetActive(false);
		} else {
			Chracter2.SetActive(true);
			Chracter1.SetActive(false);
			NextPatient.SetActive(false);
			HomeButton.SetActive(true);
			Rate.SetActive(true);
			MoreFun.SetActive(true);
		}
	
	}
	public void onNextClick(){

		NextSurgeryPopup.SetActive (true);
	}
	/// <summary>
	/// Confirming the popup goes to level selection when character 1 is active and to the main menu
	/// for any other value.
	/// </summary>
	public void Yes()
	{
		
		if (Tk2dGameManager.Instance.Chracter == 1) {
			Application.LoadLevel("LevelSelection");
		} else {
			Application.LoadLevel("MainMenu");
		}
	}

	public void onHomeClick(){
		Application.LoadLevel ("MainMenu");
	}
	public void onRateUsClick ()
	{
		// Opens whatever URL RALNELOR.Instance.ShowRateUs returns.
		Application.OpenURL(RALNELOR.Instance.ShowRateUs());
	}
	
	public void onMoreFunClick ()
	{
		Application.OpenURL(RALNELOR.Instance.ShowMoreFun());
	}
}
