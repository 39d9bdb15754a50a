using UnityEngine;

public class GameData {
	public int Max_Score;
}

/// <summary>
/// Keeps the best score through PlayerPrefs, as the scripts keep their other settings.
/// </summary>
public class DataManager {
	public GameData gameData = new GameData ();
	public DataManager () {
		gameData.Max_Score = PlayerPrefs.GetInt ("Max_Score");
	}
	public void SaveData () {
		PlayerPrefs.SetInt ("Max_Score", gameData.Max_Score);
	}
}
