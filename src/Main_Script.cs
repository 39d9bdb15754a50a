using UnityEngine;

public class Main_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayGameServices.authenticate();

	}
	
	// Update is called once per frame
	void Update () {
		// Holding a press or touch can call LoadLevel on several frames.
		if( Input.GetMouseButton( 0 ) )
		{
			Application.LoadLevel("Robby");
		}
		}
}
