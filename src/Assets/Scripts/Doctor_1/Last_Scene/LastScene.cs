/*
 * Start shows the loading image for 3 seconds, requests an interstitial ad after 0.5 seconds, and
 * shows character1 with a next button when characterID is 1. Any other ID shows character2 with a
 * home button. changeScene zeroes characterID and all six GameManager counters before loading
 * LevelSelection, so the next run starts fresh.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LastScene : MonoBehaviour 
{
	public GameObject character1;
	public GameObject character2;
	public GameObject balloons;
	public GameObject homeBtn;
	public GameObject NextBtn;
	public GameObject lodingImage;

	// Use this for initialization
	void Start () 
	{
		lodingImage.SetActive(true);
		// Invoke finds these methods by name string, so renaming LoadingImageDisappear or
		// ShowAdInterstitial breaks the calls without a compile error.
		Invoke("LoadingImageDisappear",3f);
		Invoke("ShowAdInterstitial",0.5f);
		balloons.SetActive (true);
		if (GameManager.Instance.characterID == 1) 
		{
			character1.SetActive (true);
			NextBtn.SetActive (true);
		} 
		else
		{
			character2.SetActive (true);
			homeBtn.SetActive (true);
		}
	}
	private void LoadingImageDisappear()
	{
		lodingImage.SetActive(false);
	}
	private void ShowAdInterstitial()
	{
		AdsCalling.Instance.ShowInterstitial();
	}

	public void changeScene()
	{
		GameManager.Instance.characterID = 0;
		GameManager.Instance.markerLineCount = 0;
		GameManager.Instance.cutCount = 0;
		GameManager.Instance.bloodCount = 0;
		GameManager.Instance.grinderCount = 0;
		GameManager.Instance.dirtCount = 0;
		GameManager.Instance.foodCount = 0;
		Application.LoadLevel ("LevelSelection");
	}

	public void RateUs()
	{
		Application.OpenURL (DMAD.Instance.ShowRateUs());
	}
	public void MoreFun()
	{
		Debug.Log ("morefun button pressing");
		Application.OpenURL (DMAD.Instance.ShowMoreFun());
	}

}
