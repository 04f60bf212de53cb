/*
 * Logs a main-menu visit, shows the custom promotion, and handles Rate, More Fun, Play and Exit,
 * with Escape toggling the exit menu.
 */
using UnityEngine;
using Firebase.Analytics;
public class MainMenu : MonoBehaviour {
	public GameObject exitMenu;

	// Use this for initialization
	void Start () {
		FirebaseAnalytics.LogEvent ("MainMenu");
		RALNELOR.Instance.ShowCustomMoreFun ();
		
		// isShowAd starts false, so the first main-menu visit in a session skips the interstitial
		// and every later visit shows one.
		if (Tk2dGameManager.Instance.isShowAd) {
			AdsCalling.Instance.ShowInterstitial ();
		}
		Tk2dGameManager.Instance.isShowAd = true;
	}

	public void onRateUsClick ()
	{
		Application.OpenURL(RALNELOR.Instance.ShowRateUs());
	}
	
	public void onMoreFunClick ()
	{
		Application.OpenURL(RALNELOR.Instance.ShowMoreFun());
	}
	public void onExitClick()
	{
		Application.Quit ();
	}
	public void onPlayClick()
	{
		RALNELOR.Instance.HideCustomMoreFun ();
		Application.LoadLevel ("LevelSelection");
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!exitMenu.activeSelf) {
				exitMenu.SetActive (true);
			}else{
			
				exitMenu.SetActive(false);
			}
		}
	}
}
