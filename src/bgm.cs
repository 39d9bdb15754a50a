/*
 * Survives scene loads, and each frame mutes its audio unless "bgm" is 0 and "bgm_on" is 0;
 * Game_Script sets "bgm" to 1 and loading sets it to 0.
 */
using UnityEngine;

public class bgm : MonoBehaviour {
	public AudioSource thisaudio;

	void Start () {
		DontDestroyOnLoad (this);
		PlayerPrefs.SetInt ("bgm",0);
	}
	void Update () {
				switch (PlayerPrefs.GetInt ("bgm")) {
						case 0:
								if (PlayerPrefs.GetInt ("bgm_on") == 0) {
										thisaudio.mute = false;
								} else {
										thisaudio.mute = true;
								}
								break;
						case 1:
								thisaudio.mute = true;
								break;

				
				}
		}
}
