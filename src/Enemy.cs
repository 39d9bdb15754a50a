/*
 * Receives Hited messages from ColBox and pushes its rigidbody. An end-box hit also records the
 * final score, stops the shared speed and runs a slow-motion coroutine that moves the global game
 * state from 9 to 10.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {
	public enum TYPE_ENEMY
	{
		ENEMY, BOSS, ENDBOX
		};
	public float  speed;
	public int power;
	public TYPE_ENEMY ThisType;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Hited (float dam)
	{

				// The int overload of Random.Range excludes its max. For example, power 10 gives
				// power / 3 = 3, so the sideways push falls in -3..-1 and the upward push in 0..2,
				// while dam sets the z push.
				rigidbody.AddForce (new Vector3 (Random.Range (-(power / 3), 0), Random.Range (0, power / 3), dam));
				if (ThisType == TYPE_ENEMY.ENDBOX)
				{
						// The score is the hit force truncated to int, so a faster run scores
						// higher.
						Game_Script.MAX_SCORE = (int)dam;
						Debug.Log (Game_Script.MAX_SCORE);
			Game_Script.speed = 0;
						StartCoroutine ("Motion_EF");

				}
		}
	IEnumerator Motion_EF ()
	{
		// Game_Script plays the end animation in state 9 and saves the score once state 10 is set
		// below; WaitForSeconds counts scaled time here.
		Game_Script.game_state = 9;
		Time.timeScale = 0.9f;
		yield return new WaitForSeconds (0.01F);
		Time.timeScale = 0.8f;
		yield return new WaitForSeconds (0.01f);
		Time.timeScale = 0.7f;
		yield return new WaitForSeconds (0.01f);
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds (0.01f);
		Time.timeScale = 0.3f;
		yield return new WaitForSeconds (0.01f);
		Time.timeScale = 0.1f;
		yield return new WaitForSeconds (0.2f);
		Time.timeScale = 1;
		yield return new WaitForSeconds (3f);
		Game_Script.game_state = 10;
		Debug.Log ("Gameover");
	}
		
}
