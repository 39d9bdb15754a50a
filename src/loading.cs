/*
 * Resets time scale, fills a progress bar with the seconds elapsed out of Time_Next, and loads
 * NextScene once that time is reached.
 */
using UnityEngine;

public class loading : MonoBehaviour {
	private float streamtime;
	public int Time_Next;
	public string NextScene;
	private bool boolscene;
	public UISlider persent_bar;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("bgm", 0);
		streamtime = 0;
		boolscene = true;
	}
	
	// Update is called once per frame
	void Update () {
		streamtime += Time.deltaTime;
		// boolscene makes the load call happen only once, even though Update keeps running until
		// the scene changes.
		if (streamtime >= Time_Next && boolscene)
				{
						Application.LoadLevel(NextScene);
			boolscene = false;
		}
		// For example, 1.5 seconds of 3 gives 0.5.
		persent_bar.value = streamtime / Time_Next;
	}
}
