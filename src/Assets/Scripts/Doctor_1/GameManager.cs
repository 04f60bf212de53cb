/*
 * A lazy singleton that is not a MonoBehaviour. It is created on first access and holds the
 * character, stage and per-game counters, which survive scene loads for the life of the process.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager
{
	private static GameManager instance; 
	public int characterID;
	public int stagesUnlocked;
	public int StageSelected;
	public int SaveplayerPrefs;

	public int markerLineCount;
	public int dirtCount;
	public int foodCount;
	public int cutCount;
	public int bloodCount;
	public int grinderCount;
	private GameManager(){}

	public static GameManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}
}
