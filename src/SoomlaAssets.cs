using UnityEngine;

/// <summary>
/// This class defines the identifiers of our game's store items and currencies
/// </summary>
public class SoomlaAssets { 
	/** Static Final Members **/

	public const string AWARDS_CURRENCY_ITEM_ID = "currency_awards"; // ID of the AWARDS currency in our game
	/// <summary>
	/// Test purchase ID for the one-award pack; must match the store listing exactly.
	/// </summary>
	public const string ONEAWARD_PACK_PRODUCT_ID = "android.test.purchased"; // ID of the 1 AWARD PACK
	public const string TWOAWARD_PACK_PRODUCT_ID = "2_pack"; // ID of the 2 AWARDS PACK
	public const string FIVEAWARD_PACK_PRODUCT_ID = "5_pack"; // ID of the 5 AWARDS PACK
	public const string TENAWARD_PACK_PRODUCT_ID = "10_pack"; // ID of the 10 AWARDS PACK
	public const string BULLETPACK_ITEM_ID = "bullet_pack";
	/// <summary>
	/// Key also used with PlayerPrefs to store the owned earthquake count.
	/// </summary>
	public const string EARTHQUAKE_ITEM_ID="earthQuake";
	
	public const string NO_ADS_LIFETIME_PRODUCT_ID = "no_ads"; // ID of the in-app "No Ads!" product.

	/// <summary>
	/// Number of bullets granted as the reward for a Facebook share.
	/// </summary>
	public const int BULLETS_FOR_FBSHARE = 2;

	public const string FB_NAME="fb_name";
	
}
