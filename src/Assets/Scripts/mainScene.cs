/*
 * Runs the main menu: an ad with a loading image on later launches, restoring the selected stage,
 * and an Escape-toggled exit menu that pauses time. The buttons open external pages, load level
 * selection or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainScene : MonoBehaviour
{
    public GameObject exitMenu;
   
    public GameObject lodingImage;

	void Start()
    {
		if(PlayerPrefs.GetInt("Ad")==1)
        {
			lodingImage.SetActive(true);
			Invoke("LoadingImageDisappear",3f);
			Invoke("ShowAdInterstitial",0.5f);
		}
        // The flag is written only after it is checked. A first run, where GetInt returns its
        // default of 0, skips the ad, and every later start shows it.
        PlayerPrefs.SetInt("Ad",1);
        GameManager.Instance.StageSelected = PlayerPrefs.GetInt("stagesUnlocked");


    }

	void LoadingImageDisappear()
    {
		lodingImage.SetActive(false);
	}

	void ShowAdInterstitial()
    {
        AdsCalling.Instance.ShowInterstitial();
    }

	void Update()
	{
		// Escape is ignored while the loading image is visible. A timeScale of 0 pauses the game
		// while the exit menu is open.
		if(Input.GetKeyDown(KeyCode.Escape) && !lodingImage.activeSelf)
		{
			if(!exitMenu.activeSelf)
			{
				Time.timeScale = 0f;
				exitMenu.SetActive(true);
			}
			else
			{
				Time.timeScale =1f;
				exitMenu.SetActive(false);
			}
		}
	}

    public void RateUs()
    {
        Application.OpenURL(DMAD.Instance.ShowRateUs());
    }

    public void changeScene()
    {
		Application.LoadLevel("LevelSelection");
    }
    public void MoreFun()
    {
        Debug.Log("morefun button pressing");
        Application.OpenURL(DMAD.Instance.ShowMoreFun());
    }
    public void YesExit()
    {
        Application.Quit();
    }
    /// <summary>
    /// Besides closing the menu and unpausing, this also opens the rate-us URL.
    /// </summary>
    public void NoExit()
    {
        Time.timeScale = 1f;
        exitMenu.SetActive(false);
        Application.OpenURL(DMAD.Instance.ShowRateUs());
    }

}
