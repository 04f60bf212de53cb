using UnityEngine;

public class DontDestoryObject : MonoBehaviour {
	private static DontDestoryObject _instance;
	// Use this for initialization
	void Awake () {
		// The first instance survives scene loads. A later copy destroys its whole GameObject, so
		// only one ever persists.
		if(_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}else if(this != _instance)
		{
			Destroy(this.gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
