using UnityEngine;

public class Robby_Script : MonoBehaviour {
	public UILabel LABEL_Score;

	// Update is called once per frame
	void Update () {
		UISET ();
	
	}
	void UISET()
	{
				// Redrawn each frame from the saved best score.
				LABEL_Score.text = string.Empty + Singleton<DataManager>.Instance.gameData.Max_Score;

		}
}
