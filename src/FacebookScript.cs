using UnityEngine;

/// <summary>
/// Sits on the game over object beside ScoreScript and LeaderBoardList, which reach it by
/// SendMessage.
/// </summary>
public class FacebookScript : MonoBehaviour {

	private const string PERMISSIONS = "publish_actions";

	public void Login() {
		FB.Login(PERMISSIONS, loginCallback);
	}

	// Keeps the user's id and name, and links the account with App42.
	void loginCallback(FBResult result) {
		if(FB.IsLoggedIn) {
			PlayerPrefs.SetString(PropertiesClass.FB_USER_ID, FB.UserId);
			PlayerPrefs.SetString(SoomlaAssets.FB_NAME, FB.UserName);
			App42Integration.connectFacebook(FB.UserId, FB.AccessToken);
			// The leaderboard waits for fresh data after a connect: saving the best score under
			// the new id reloads it. An error from an earlier fetch is cleared first, as
			// LeaderBoardList.Start does before its own.
			PropertiesClass.CONNECTION_ERROR = false;
			App42Integration.saveScore(PlayerPrefs.GetInt("Score"));
		}
	}

	public void postScore(int score) {
		if(!FB.IsLoggedIn) {
			Login();
		}
		FB.Feed("I scored " + score, "Can you beat my score?", feedCallback);
	}

	// A successful share adds the reward packs to the stored count.
	void feedCallback(FBResult result) {
		if(result.Error == null) {
			int packs = PlayerPrefs.GetInt(SoomlaAssets.BULLETPACK_ITEM_ID) + SoomlaAssets.BULLETS_FOR_FBSHARE;
			PlayerPrefs.SetInt(SoomlaAssets.BULLETPACK_ITEM_ID, packs);
		}
	}
}
