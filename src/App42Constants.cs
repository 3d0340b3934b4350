using System.Collections.Generic;

public class App42Constants {

	// The game's App42 keys are its secrets, which this project does not hold: placeholders.
	public const string API_KEY = "APP42_API_KEY";
	public const string SECRET_KEY = "APP42_SECRET_KEY";

	public const string DB_NAME = "gameDB";
	public const string COLLECTION_NAME = "userProfiles";
	public const string GAME_NAME = "Cannon";

	// LeaderBoardList has rows for five rankers.
	public const int TOP_PLAYERS_COUNT = 5;

	public static IList<RankerProfile> topRankers;

	public static IList<RankerProfile> friendsHighScores;
}
