using UnityEngine;

public class SingleT : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Passing the component keeps its whole GameObject across scene loads.
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
