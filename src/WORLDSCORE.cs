/*
 * Shows the all-time leaderboard when signed in to Play Games; otherwise starts sign-in.
 */
using UnityEngine;

public class WORLDSCORE : MonoBehaviour {
	void worldscore ()
	{
		if(PlayGameServices.isSignedIn())
		{
			PlayGameServices.showLeaderboard("LEADERBOARD_ID_PLACEHOLDER",GPGLeaderboardTimeScope.AllTime);
		}
		else{
			PlayGameServices.authenticate();
		}
	}
		
}
