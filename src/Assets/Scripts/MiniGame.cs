/*
 * Runs a germ-shooting mini game. Start resets time scale, spawns maxGerms random germs into
 * currentGerms and starts a dirt sound that repeats every second. A click that raycasts onto the
 * object named "BG", or a release of the draggable gun, fires a shot from the gun's position. Each
 * Germ removes itself from currentGerms when destroyed and calls gameComplete(1) when the list
 * empties. That call waits one second, records progress and loads the HappyFace scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiniGame : MonoBehaviour {
	
	public GameObject fireArea;
	public GameObject fire;
	public GameObject Gun;
	public GameObject glassEffect;
	public GameObject replayButton;
	public GameObject[] Germs;
	public int maxGerms;
	/// <summary>
	/// Germs still alive. Germ instances remove themselves from this list, and an empty list
	/// signals completion.
	/// </summary>
	public List<GameObject> currentGerms = new List<GameObject>();

	RaycastHit hitInfo;
	Ray ray;
	
	public AudioClip[] dirtSounds;
	public AudioSource dirtSource;
	// Use this for initialization
	void Start () {
		AdsCalling.Instance.ShowCrossPromotion ();
		// Restores normal time, since gameComplete(0) can leave the scene frozen at time scale 0.
		Time.timeScale = 1;
		replayButton.SetActive (false);
		generateGerms();
		playSounds ();
	}

	void playSounds()
	{
		dirtSource.PlayOneShot(dirtSounds[Random.Range(0,dirtSounds.Length)]);
		// Reschedules itself, so the sound repeats every second for the life of the object. Invoke
		// runs on scaled time, so it pauses while time scale is 0.
		Invoke ("playSounds", 1.0f);
	}
	
	void generateGerms()
	{
		for(int i =0;i<maxGerms;i++)
		{
			//generate random position on canvas
			float xpos = Random.Range(GameObject.Find ("xMin").transform.localPosition.x,GameObject.Find ("xMax").transform.localPosition.x);
			float ypos = Random.Range(GameObject.Find ("yMin").transform.localPosition.y,GameObject.Find ("yMax").transform.localPosition.y);
			// Each germ is a random prefab placed between the local x and y of the four marker
			// objects, and that point is used as a world position. A maxGerms of 0 spawns nothing,
			// so no germ ever reports completion.
			int whichGerm = Random.Range (0, Germs.Length);
			GameObject germObj = Instantiate(Germs[whichGerm],new Vector3(xpos,ypos,0),Quaternion.identity) as GameObject;
			currentGerms.Add(germObj);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {    
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Physics.Raycast only hits 3D colliders, so the background needs one named exactly
			// "BG" for clicks to fire.
			if (Physics.Raycast (ray, out hitInfo))
			{                   
				GameObject selected = hitInfo.transform.gameObject;           
				if(selected.name == "BG")
				{
					firePressed(Gun.transform.position);
				}
			}
		}
	}
	
	public void firePressed(Vector3 pos)
	{
		Instantiate (fire, pos, Quaternion.identity);
		Gun.transform.GetChild (0).gameObject.GetComponent<Renderer> ().enabled = true;
		fireArea.transform.GetChild (0).gameObject.GetComponent<Renderer> ().enabled = true;
		// The muzzle and area flashes, each the first child's renderer, stay visible for 0.3
		// seconds.
		Invoke ("hideGunEffect", 0.3f);
	}
	
	public void hideGunEffect()
	{
		Gun.transform.GetChild (0).gameObject.GetComponent<Renderer> ().enabled = false;
		fireArea.transform.GetChild (0).gameObject.GetComponent<Renderer> ().enabled = false;
	}
	
	public void gameComplete(int level)
	{
		// Level 0 freezes time after 0.2 seconds and shows the replay button. Any other value
		// moves on after one second.
		if(level == 0)
		{
			Invoke("timeScale",0.2f);
			replayButton.gameObject.SetActive(true);
		}
		else
		{
			Invoke ("changeScene", 1.0f);
		}
	}
	
	public void changeScene()
	{
		int gameLevel = PlayerPrefs.GetInt ("GameLevel");
		// Only character 1 records a level id and raises GameLevel to at least 5. Other characters
		// go straight to HappyFace without saving.
		if (Tk2dGameManager.Instance.Chracter == 1)
		{
			Tk2dGameManager.Instance.LevelId = 4;
			if (gameLevel < 5)
			{
				PlayerPrefs.SetInt("GameLevel",5);
			}
		}
		Application.LoadLevel ("HappyFace");
	}
	
	void timeScale()
	{
		Time.timeScale = 0;
	}
	
	void onReplay()
	{
		// Reloads the current scene by index, which runs Start again.
		Application.LoadLevel (Application.loadedLevel);
	}
}
