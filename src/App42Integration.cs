using UnityEngine;
using System.Collections;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using System.Collections.Generic;

public static class App42Integration {

	/// <summary>
	/// Maps ids for the top-rankers callback; it is reset to an empty table on every successful
	/// top-rankers response.
	/// </summary>
	private static Hashtable idsTable;

	/* Call this method when you want user to logged into Facebook
	 * Once user login to Facebook then we call linkFacebookAccount method to connect APP42 account with 
	 * Facebook account 
	 */

	public static void connectFacebook(string userId, string accessToken) {
		
		// Every entry point re-initializes the SDK with the same keys so it can be called first in
		// any order.
		App42API.Initialize (App42Constants.API_KEY,App42Constants.SECRET_KEY);
		
		
		com.shephertz.app42.paas.sdk.csharp.social.SocialService socialService  =  App42API.BuildSocialService ();
		socialService.LinkUserFacebookAccount(userId,accessToken,new ConnectFBCallBack());
	}
	
	/* Call this method when you want to save user score
	 * gameScore here is a double type and is the score achieved by user
	 * once score is saved we call getTopRankers method to get top playerss
	 */

	public static void saveScore(double gameScore) {
		App42API.Initialize (App42Constants.API_KEY,App42Constants.SECRET_KEY);
		
		
		com.shephertz.app42.paas.sdk.csharp.game.ScoreBoardService scorePlayerService = App42API.BuildScoreBoardService ();
		// The db name must be set before the JSON document is attached, since the document is
		// stored in that db with the score.
		App42API.SetDbName (App42Constants.DB_NAME);
		
		com.shephertz.app42.paas.sdk.csharp.App42Log.SetDebug(true);
		
		Dictionary<string, object> dic = new Dictionary<string, object>();
		// The Facebook user id is used both in the attached document and as the score owner, so
		// the leaderboard can map a score back to a profile.
		dic.Add ("userId", FB.UserId);
		dic.Add ("name", PlayerPrefs.GetString("fb_name"));
		
		// Attaches name and id to this score; the top-rankers callback reads them back from the
		// last document in each score's list.
		scorePlayerService.AddJSONObject (App42Constants.COLLECTION_NAME, dic);
		// On success the callback chains into getTopRankers, so saving a score also refreshes the
		// leaderboard.
		scorePlayerService.SaveUserScore (App42Constants.GAME_NAME, FB.UserId, gameScore, new ScoreBoardCallBack());
	}
	
	/* Call this method when you want to get Top Rankers for the game
	 * By this method we get top rankers list
	 */

	public static void getTopRankers() {
		App42API.Initialize (App42Constants.API_KEY,App42Constants.SECRET_KEY);
		App42API.SetDbName (App42Constants.DB_NAME);
		
		com.shephertz.app42.paas.sdk.csharp.game.ScoreBoardService scorePlayerService = App42API.BuildScoreBoardService ();
		// A null query with the collection name asks for the attached JSON documents without
		// filtering them.
		Query q1 = null;
		
		scorePlayerService.SetQuery (App42Constants.COLLECTION_NAME, q1);
		scorePlayerService.GetTopNRankers (App42Constants.GAME_NAME, App42Constants.TOP_PLAYERS_COUNT, new TopRankersCallBack());
	}
	
	
	/* Call this method when you want to get the friends high scores
	 * You need to make sure that the user is connecterd to facebook account and
	 * you have facebook access token 
	 */
	public static void getFriendsHighScores() {
		com.shephertz.app42.paas.sdk.csharp.App42Log.SetDebug(true);
		
		App42API.Initialize (App42Constants.API_KEY,App42Constants.SECRET_KEY);
		com.shephertz.app42.paas.sdk.csharp.game.ScoreBoardService scoreBoard = App42API.BuildScoreBoardService();
		
		// Requires a live Facebook access token; unlike getTopRankers this does not set the db
		// name, so no JSON documents are requested.
		scoreBoard.GetTopNRankersFromFacebook (App42Constants.GAME_NAME, FB.AccessToken, App42Constants.TOP_PLAYERS_COUNT, new FriendsHighScoresCallBack());
	}
	
	/* ConnectFBCallBack is a callback which we have set while connecting to facebook
	 * from the above method named connectFacebook
	 * onSuccess method will run on success.
	 * to know more please read the api at 
	 * http://api.shephertz.com/documents/csharpapi/index.html#introduction
	 */

	public class ConnectFBCallBack : App42CallBack {
		public ConnectFBCallBack() {
			
		}
		
		public void OnSuccess(object response) {
			Debug.Log("success");
			com.shephertz.app42.paas.sdk.csharp.social.Social social = (com.shephertz.app42.paas.sdk.csharp.social.Social)response;
			Debug.Log(social.GetUserName());
		}
		
		public void OnException (System.Exception e) {
			Debug.Log("Exception : " + e);
		}
		
	}	
	
	/* ScoreBoardCallBack is a callback settled for saveScore method
	* onSuccess method will run on success.
	* to know more please read the api at 
	* http://api.shephertz.com/documents/csharpapi/index.html#introduction
	*/

	public class ScoreBoardCallBack : App42CallBack {
		public ScoreBoardCallBack() {
			
		}
		
		public void OnSuccess(object response) {
			com.shephertz.app42.paas.sdk.csharp.game.Game game = (com.shephertz.app42.paas.sdk.csharp.game.Game)response;
			com.shephertz.app42.paas.sdk.csharp.App42Log.Console("Game "+ game);
			// The leaderboard reloads only after the save has been confirmed, so the new score is
			// included.
			getTopRankers();
		}
		
		public void OnException (System.Exception e) {
			com.shephertz.app42.paas.sdk.csharp.App42Log.Console("Exception : "+e);
		}
		
	}	
	
	/* TopRankersCallBack is a callback set up for the method getTopRankers
	* onSuccess method will run on success of method getTopRankers
	* In this method's ovveride onSuccess we will set all the TOP rankers in App42Constants.topRankers
	* to know more please read the api at 
	* http://api.shephertz.com/documents/csharpapi/index.html#introduction
	*/

	public class TopRankersCallBack : App42CallBack {
		public TopRankersCallBack() {
			
		}
		
		public void OnSuccess(object response) {	
			
			Debug.Log("TopRankersCallBack OnSuccess" + response);
			// Rebuilt on each response so stale entries from an earlier fetch do not remain.
			idsTable = new Hashtable();
			
			
			com.shephertz.app42.paas.sdk.csharp.game.Game game = (com.shephertz.app42.paas.sdk.csharp.game.Game)response;
			
			
			Debug.Log ("gameName is " + game.GetScoreList ().Count);
			com.shephertz.app42.paas.sdk.csharp.App42Log.SetDebug(true);
			
			IList<RankerProfile> rankerList = new List<RankerProfile>(); 
			for (int i = 0; i < game.GetScoreList().Count; i++) { 
				
				// Index of the last attached document; a score with no documents gives -1 and the
				// indexer below fails.
				int lastIndex = game.GetScoreList()[i].GetJsonDocList().Count - 1;
				
				// Uses the newest document, so a renamed player shows the latest name.
				string rankerJson = game.GetScoreList()[i].GetJsonDocList()[lastIndex].GetJsonDoc();
				Newtonsoft.Json.Linq.JObject o = Newtonsoft.Json.Linq.JObject.Parse(rankerJson);
				RankerProfile profile = new RankerProfile();		
				
				profile.id = (string)o["userId"];
				profile.name = (string)o["name"];
				// The score value comes from the score entry itself, not from the JSON document.
				profile.score = game.GetScoreList()[i].GetValue();
				rankerList.Add(profile);
			}
			
			// The whole list is replaced at once, so the leaderboard never sees a half-filled
			// list.
			App42Constants.topRankers = rankerList;
			// Set last: the leaderboard's Update polls this flag and reads topRankers as soon as
			// it is true.
			PropertiesClass.APP42_DATA_READY = true;
		}
		
		public void OnException (System.Exception e) {
			Debug.Log ("Exception : " + e);
			// The ready flag is also raised on failure so the leaderboard stops showing its
			// loading text and shows the error instead.
			PropertiesClass.APP42_DATA_READY = true;
			PropertiesClass.CONNECTION_ERROR = true;
		}
		
	}

	/* FriendsHighScoresCallBack is a callback set up for the method getFriendsHighScores
	* onSuccess method will run on success of method getFriendsHighScores
	* In this method's ovveride onSuccess we will set all the friens high score in the friendsHighScores list
	* We can get the friends high score by invoking getFriendsHighScores method
	* to know more please read the api at 
	* http://api.shephertz.com/documents/csharpapi/index.html#introduction
	*/

	public class FriendsHighScoresCallBack : App42CallBack {
		public FriendsHighScoresCallBack() {
			
		}
		
		public void OnSuccess(object response) {
			com.shephertz.app42.paas.sdk.csharp.game.Game gameObj = (com.shephertz.app42.paas.sdk.csharp.game.Game)response;
			
			IList<RankerProfile> rankerList = new List<RankerProfile>(); 
			
			Debug.Log ("gameObj.GetScoreList().Count " + gameObj.GetScoreList().Count);
			// Friend scores carry a Facebook profile instead of an attached JSON document, so name
			// and id come from that profile.
			for (int i = 0; i < gameObj.GetScoreList().Count; i++) { 
				RankerProfile profile = new RankerProfile();
				
				profile.id = gameObj.GetScoreList()[i].GetFacebookProfile().GetId();
				profile.name = gameObj.GetScoreList()[i].GetFacebookProfile().GetName();
				profile.score = gameObj.GetScoreList()[i].GetValue();
				
				rankerList.Add(profile);
			}
			
			App42Constants.friendsHighScores = rankerList;
			PropertiesClass.APP42_DATA_READY = true;
			
			Debug.Log ("rankerList " + rankerList.Count);
		}
		
		public void OnException (System.Exception e) {
			Debug.Log ("Exception : " + e);
			// As in TopRankersCallBack, failure also raises the ready flag so a waiting screen shows
			// the error.
			PropertiesClass.APP42_DATA_READY = true;
			PropertiesClass.CONNECTION_ERROR = true;
		}
	}
}
