/// <summary>
/// Lazily created singleton holding cross-scene state: the selected character, the level to
/// highlight, an ad flag and a checkup flag.
/// </summary>
public class Tk2dGameManager
{
	private static Tk2dGameManager instance;
	public  int Chracter;
	public  int LevelId;
	public bool isShowAd;
	public bool isCheckup;
	
	private Tk2dGameManager()
	{}
	
	public static Tk2dGameManager Instance {
		get {
			if (instance == null) {
				instance = new Tk2dGameManager ();
				
			}
			return instance;
		}
	}
	
}
