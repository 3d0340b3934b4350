// Stand-in for the Facebook SDK: no sign-in service is reached. Login signs in one local user at
// once; the feed post is logged.
using System;

public delegate void FacebookDelegate(FBResult result);

public class FBResult {
	public string Error;
	public string Text;
}

public static class FB {
	/// <summary>"" until a login.</summary>
	public static string UserId = "";
	public static string AccessToken = "";
	public static string UserName = "";

	public static bool IsLoggedIn { get { return UserId != ""; } }

	public static void Login(string scope, FacebookDelegate callback) {
		UserId = "local-" + Environment.UserName;
		UserName = Environment.UserName;
		AccessToken = Guid.NewGuid().ToString("N");
		callback(new FBResult { Text = UserId });
	}

	public static void Feed(string linkName, string linkDescription, FacebookDelegate callback) {
		if (!IsLoggedIn) {
			callback(new FBResult { Error = "not logged in" });
			return;
		}
		Console.WriteLine("Facebook feed of " + UserName + ": " + linkName + " " + linkDescription);
		callback(new FBResult { Text = "posted" });
	}
}
