/*
 * Holds game state as static members that any script can read or write, such as score, the pause
 * flags, the game-over reason, bullet counts and earthquake availability.
 */
using UnityEngine;

public static class PropertiesClass {
	
	public static int score { get; set; }

	public static bool blast { get; set; }

	public static bool paused { get; set; }

	public static bool pauseCancelled{ get; set; }

	public static Vector3 paraWind = new Vector3 (0.2f, 0, 0);

	public static int bullets;

	public static string gameOverReason{ get; set; }

	public static bool store { get; set; }

	public static float bulletReloadTime = 2;

	public static bool helpShown{ get; set; }

	public static bool soomlaInitialised = false;

	/// <summary>
	/// Allows one earthquake when no stored count remains. EarthQuakeScript.shake sets it back to
	/// false after using it.
	/// </summary>
	public static bool earthQuakeLoaded=false;

	public static int earthQuakeScore = 2000;

	public static void sound(){
		PlayerPrefsX.GetBool ("Sound");
	}

	public static string  DOVE_HIT="doveHit";

	public static string  BULLETS_OVER="bulletsOver";

	public static string  TANK_BLAST="tankBlast";

	public static int MAX_AWARDS = 5;

	public static bool APP42_DATA_READY = false;

	public static bool CONNECTION_ERROR = false;

	public static bool FB_LOADING = false;

	public static string FB_USER_ID = "FB_USER_ID";

}
