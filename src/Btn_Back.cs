using UnityEngine;

/// <summary>
/// Shows an exit confirmation whenever Escape, the Android back button, is pressed.
/// </summary>
public class Btn_Back : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) { //android back button
			// Only shows the dialog; the choice is not handled here.
			EtceteraAndroid.showAlert("EXIT NOW?", "Are you sure that you want to exit this game?", "Yes", "Not Now");
		}
	}
}
