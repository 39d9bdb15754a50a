using UnityEngine;

public class Player : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
			if (Game_Script.game_state == 0) {
				// Speed moves the player this far each frame, not each second, so distance depends
				// on frame rate.
				transform.Translate (0, 0, Game_Script.speed);
		}
	}
}
