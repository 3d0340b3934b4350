// Stand-in for the App42 game service SDK: the server can't be reached from here, so this keeps the
// scores, their attached JSON documents and the linked Facebook accounts in memory for the run and
// answers from them through the callback.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using com.shephertz.app42.paas.sdk.csharp.game;
using com.shephertz.app42.paas.sdk.csharp.social;
using com.shephertz.app42.paas.sdk.csharp.storage;

namespace com.shephertz.app42.paas.sdk.csharp {
	public interface App42CallBack {
		void OnSuccess(object response);

		void OnException(Exception e);
	}

	public static class App42API {
		internal static string dbName;

		/// <summary>
		/// The keys are ignored here and nothing is set up, whereas the App42 SDK keeps them to
		/// sign its server requests.
		/// </summary>
		public static void Initialize(string apiKey, string secretKey) {
		}

		public static void SetDbName(string name) {
			dbName = name;
		}

		public static ScoreBoardService BuildScoreBoardService() {
			return new ScoreBoardService();
		}

		public static SocialService BuildSocialService() {
			return new SocialService();
		}
	}

	public static class App42Log {
		static bool debug;

		public static void SetDebug(bool on) {
			debug = on;
		}

		public static void Console(string message) {
			if (debug) {
				System.Console.WriteLine(message);
			}
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.storage {
	public class Query {
	}

	public class JSONDocument {
		internal string db, collection, json;

		public string GetJsonDoc() {
			return json;
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.social {
	public class Social {
		internal string userName;

		public string GetUserName() {
			return userName;
		}
	}

	public class SocialService {
		/// <summary>The linked accounts: the App42 user name and the Facebook profile behind it.</summary>
		internal static Dictionary<string, FacebookProfile> linked = new Dictionary<string, FacebookProfile>();

		/// <summary>The token must be the signed-in Facebook user's, whose profile is linked.</summary>
		public void LinkUserFacebookAccount(string userName, string accessToken, App42CallBack callBack) {
			if (accessToken == "" || accessToken != FB.AccessToken) {
				callBack.OnException(new Exception("Facebook access token is not valid"));
				return;
			}
			linked[userName] = new FacebookProfile { id = FB.UserId, name = FB.UserName };
			callBack.OnSuccess(new Social { userName = userName });
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.game {
	public class FacebookProfile {
		internal string id, name;

		public string GetId() {
			return id;
		}

		public string GetName() {
			return name;
		}
	}

	public class Game {
		internal string name;
		internal IList<Score> scores;

		public IList<Score> GetScoreList() {
			return scores;
		}

		public override string ToString() {
			return name + " " + string.Join(", ", scores.Select(s => s.user + " " + s.value));
		}

		public class Score {
			internal string game, user;
			internal double value;
			internal IList<JSONDocument> docs = new List<JSONDocument>();
			internal FacebookProfile profile;

			public double GetValue() {
				return value;
			}

			public IList<JSONDocument> GetJsonDocList() {
				return docs;
			}

			public FacebookProfile GetFacebookProfile() {
				return profile;
			}
		}
	}

	public class ScoreBoardService {
		internal static List<Game.Score> saved = new List<Game.Score>();
		List<JSONDocument> attached = new List<JSONDocument>();
		string queryCollection;

		/// <summary>Attaches the object to the next score that this service saves.</summary>
		public void AddJSONObject(string collection, Dictionary<string, object> json) {
			attached.Add(new JSONDocument { db = App42API.dbName, collection = collection, json = JsonSerializer.Serialize(json) });
		}

		/// <summary>
		/// The score is kept only in memory for this run, whereas App42 stores it on its server.
		/// The callback runs before this method returns.
		/// </summary>
		public void SaveUserScore(string gameName, string userName, double gameScore, App42CallBack callBack) {
			Game.Score score = new Game.Score { game = gameName, user = userName, value = gameScore, docs = attached };
			attached = new List<JSONDocument>();
			saved.Add(score);
			callBack.OnSuccess(new Game { name = gameName, scores = new List<Game.Score> { score } });
		}

		/// <summary>The rankers come with their documents in this collection of the db.</summary>
		public void SetQuery(string collection, Query query) {
			queryCollection = collection;
		}

		public void GetTopNRankers(string gameName, int max, App42CallBack callBack) {
			answer(gameName, max, callBack, user => true);
		}

		public void GetTopNRankersFromFacebook(string gameName, string accessToken, int max, App42CallBack callBack) {
			// The access token is ignored and every account linked in this run counts, whereas the
			// App42 service ranks the Facebook friends of the token's owner.
			answer(gameName, max, callBack, user => SocialService.linked.ContainsKey(user));
		}

		/// <summary>Each user's best, highest first, at most max.</summary>
		void answer(string gameName, int max, App42CallBack callBack, Func<string, bool> users) {
			List<Game.Score> best = saved.Where(s => s.game == gameName && users(s.user))
				.GroupBy(s => s.user).Select(g => g.OrderByDescending(s => s.value).First())
				.OrderByDescending(s => s.value).Take(max).ToList();
			if (best.Count == 0) {
				callBack.OnException(new Exception("No scores found for game " + gameName));
				return;
			}
			List<Game.Score> ranked = best.Select(s => new Game.Score {
				game = gameName, user = s.user, value = s.value,
				docs = saved.Where(o => o.game == gameName && o.user == s.user).SelectMany(o => o.docs)
					.Where(d => d.db == App42API.dbName && d.collection == queryCollection).ToList(),
				profile = SocialService.linked.GetValueOrDefault(s.user)
			}).ToList();
			callBack.OnSuccess(new Game { name = gameName, scores = ranked });
		}
	}
}
