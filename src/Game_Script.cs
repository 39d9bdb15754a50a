/*
 * Drives one run through the static speed and game_state, which Player, ColBox and Enemy also read
 * or write. Start sets state 3 and a coroutine moves it to 2 after 2.5 seconds. TouchRun then
 * starts the run (state 0) and adds speed on each call. Every frame Update mirrors the state into
 * the UI panels. At state 10 it saves a new best score and submits the score to the leaderboard.
 */
using UnityEngine;
using System.Collections;

public class Game_Script : MonoBehaviour {
	/// <summary>
	/// Player moves by this much along z each frame, ColBox multiplies it into the hit force, and
	/// Enemy zeroes it on an end-box hit.
	/// </summary>
	public static float speed;
	/// <summary>
	/// SetUI also handles states 1, 8 and 9; Enemy sets 9 when the end box is hit.
	/// </summary>
	public static int game_state;
	//0은 게임중.2는 게임시작.3은 시작준비.4는 일시정지.10은 게임오버
	public float UpingSpeed;
	public Animator PlayerAnimation;
	public UISlider Bar_Speed;
	public float Max_Speed;
	public Animator Playerani;
	public GameObject PlayerOb;
	public GameObject EF_START;
	public static int MAX_SCORE;
	public GameObject UI_GAME;
	public GameObject UI_PAUSE;
	public GameObject UI_OVER;
	public GameObject UI_TOUCH;
	public GameObject UI_TOUCHTAP;
	public UILabel LABEL_Score;
	/// <summary>
	/// GameOver and GameOver2 are latches that make the state-9 end trigger and the state-10 save
	/// each run once; Start resets them.
	/// </summary>
	private  bool GameOver;
	private bool GameOver2;
	void Start ()
	{ 
		// bgm 1 makes the bgm component mute its music while this scene runs.
		PlayerPrefs.SetInt ("bgm", 1);
		speed = 0;
		MAX_SCORE = 0;
		game_state = 3;
		GameOver = false;
				GameOver2 = false;
		StartCoroutine ("STARTGAME");
	
	
	}
	void OnGUI ()
	{
	


	}
	void Update ()
	{  
		SetUI ();

		if (game_state == 0) {
			// For example, speed 0.2 plays the run animation at 1.0.
			PlayerAnimation.speed = 5.0f * speed;
			// TouchRun never caps speed, so this ratio can pass 1; Max_Speed must not be 0.
			Bar_Speed.value = speed / Max_Speed;
						UI_TOUCHTAP.SetActive (true);
						}
				
		if (game_state == 9) 
				{
						UI_TOUCHTAP.SetActive (false);
						if (!GameOver)
						{
								PlayerAnimation.speed = 1;
						Playerani.SetTrigger ("end");
						GameOver = true;
						}
		}  
				if (game_state == 10 && !GameOver2)
				{
						// The stored best only ever rises; a lower score is not written.
						if(Singleton<DataManager>.Instance.gameData.Max_Score < MAX_SCORE)
						{
								Singleton<DataManager>.Instance.gameData.Max_Score = MAX_SCORE;
								Singleton<DataManager>.Instance.SaveData();
						}
						// The score is submitted after every game over while signed in, even when
						// it is not a new best.
						if( PlayGameServices.isSignedIn() ) 
						{
								PlayGameServices.submitScore( "LEADERBOARD_ID_PLACEHOLDER", MAX_SCORE );
						}
						GameOver2 = true;
		}
	}
	void SetUI()
	{
		// Concatenating with an empty string turns the int into its text form.
		LABEL_Score.text = string.Empty + MAX_SCORE;
	switch (game_state) {
		case 0:
            			UI_GAME.SetActive (true);
						UI_PAUSE.SetActive (false);
						UI_OVER.SetActive (false);
						UI_TOUCH.SetActive (true);
			break;
				case 1:
            			UI_GAME.SetActive (true);
						UI_PAUSE.SetActive (true);
						UI_OVER.SetActive (true);
				UI_TOUCH.SetActive (true);
			break;
				case 2:
            			UI_GAME.SetActive (false);
						UI_PAUSE.SetActive (false);
						UI_OVER.SetActive (false);
				UI_TOUCH.SetActive (true);
			break;
				case 3:
            			UI_GAME.SetActive (false);
						UI_PAUSE.SetActive (false);
						UI_OVER.SetActive (false);
				UI_TOUCH.SetActive (false);
			break;
		case 4:
            			UI_GAME.SetActive (false);
						UI_PAUSE.SetActive (true);
						UI_OVER.SetActive (false);
				UI_TOUCH.SetActive (false);
			break;
				case 8:
            			UI_GAME.SetActive (false);
						UI_PAUSE.SetActive (false);
						UI_OVER.SetActive (false);
				UI_TOUCH.SetActive (false);
			break;
				case 9:
            			UI_GAME.SetActive (false);
						UI_PAUSE.SetActive (false);
						UI_OVER.SetActive (false);
				UI_TOUCH.SetActive (false);
			break;
				case 10:
            			UI_GAME.SetActive (false);
						UI_PAUSE.SetActive (false);
						UI_OVER.SetActive (true);
				UI_TOUCH.SetActive (false);
			break;
		}
		}
	void MoveBar()
	{


	}
	IEnumerator STARTGAME ()
	{
		yield return new WaitForSeconds (2.5f);
		game_state = 2;
	}
	/// <summary>
	/// Both checks run in one call, so the call that starts the run (2 to 0) also adds the first
	/// UpingSpeed.
	/// </summary>
	void TouchRun()
	{
		if (game_state == 2) {
				Instantiate(EF_START, PlayerOb.transform.position , transform.rotation );
			Playerani.SetTrigger("start");
			game_state = 0;
				}
		if (game_state == 0) {
						speed += UpingSpeed;

				}
	
	}
	/// <summary>
	/// Player's movement ignores deltaTime, so a timeScale of 0 alone would not stop it; state 4 is
	/// what halts it.
	/// </summary>
	void topause ()
	{
		//pause
		Time.timeScale = 0;
		game_state = 4;
	}
	void torestart ()
	{
		// timeScale is global and survives scene loads, so it is reset before every scene change.
		Time.timeScale = 1;
		Application.LoadLevel ("Loading_togame");
	}
	void toresume ()
	{
		Time.timeScale = 1;
		game_state = 0;
	}
	void tomain ()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("Loading_torobby");
	}

}
