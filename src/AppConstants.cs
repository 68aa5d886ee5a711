/*
 * Holds the string constants the game shares: keys grouped as PlayerPrefs keys, dialog and item
 * names, store product ids, Flurry event labels and per-item lock keys. The class derives from
 * MonoBehaviour but declares only const fields, so other code reads them as AppConstants.NAME
 * without any instance. Code that uses these constants compares or stores the value text, not the
 * field name. Renaming a field changes nothing at runtime, but editing a value detaches it from
 * whatever already uses the old text.
 */
using UnityEngine;

/// <summary>
/// Const fields are inlined at compile time wherever they are referenced, so this component never
/// has to be attached to or found in a scene.
/// </summary>
public class AppConstants : MonoBehaviour
{		
	//PlayerPref
	public const string FINALSCENE_COUNT = "finalscene";

	//Dialog Constants
	public const string DIALOG_ITEM_BANDAGE = "bandages";
	/// <summary>
	/// Item category names, written in lowercase; C# string comparison is case-sensitive by
	/// default, so callers must match this exact text.
	/// </summary>
	public const string DIALOG_ITEM_PATCH = "patches";
	public const string DIALOG_ITEM_CANDIES = "candies";
	public const string DIALOG_ITEM_TOPPINGS = "toppings";
	public const string DIALOG_ITEM_FUN = "fun";
	public const string DIALOG_ITEM_ADDONS = "addons";
	public const string DIALOG_ITEM_WALPAPPERS = "wallpaper";
	public const string DIALOG_ITEM_CLOTH = "clothes";
	public const string DIALOG_ITEM_MASK = "mask";
	public const string DIALOG_ITEM_STICKERS = "stickers";

	// dialog Constant
	public const string RATING_DIALOG = "rating_dialog";
	/// <summary>
	/// Dialog identifiers keep their own spelling and case, such as final_SceneDialog and
	/// fb_seconed_character, and any lookup has to match them character for character.
	/// </summary>
	public const string FINAL_SCENEDIALOG = "final_SceneDialog";
	public const string FB_FIRST_CHARACTER = "fb_first_character";
	public const string FB_SECONED_CHARACTER = "fb_seconed_character";

	//Google constants
  	public const string KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

	//PlayerPrefKeys
	public const string IS_FIRST_TIME = "isFirstTime";

	//Facebook constatnts
	public const string FACEBOOK_TEXT = " Download Crazy Toe Surgery Doctor Game now and become a tow surgeon in action. Treat your injured patients, stitch the wounds, and use the healer all in your own crazy toe clinic.\nhttps://play.google.com/store/apps/details?id=com.example.crazy.toe.surgery";

	//Store iD's
	public const string STORE_UNLOCK_ALL = "scu_unlock_all";
	/// <summary>
	/// Product ids use several different prefixes, and only the value text tells them apart, so no
	/// two fields may share a value or one id would answer for both.
	/// </summary>
	public const string STORE_UNLOCK_FORTH_LEVEL  = "scu_unlock_forth_level";
	public const string STORE_UNLOCK_SECOND_LEVEL = "cts_unlock_second_level";
	public const string STORE_REMOVEADS =  "cts_removeads";
    public const string STORE_UNLOCK_IGLOO = "apf_unlock_igloo";
	public const string STORE_UNLOCK_BEAR = "apf_unlock_bear";

	/// <summary>
	/// A second set of ids under one shared prefix, one per unlockable category plus an all-in-one
	/// id.
	/// </summary>
	public const string STORE_UNLOCK_BUY_ALL="pfc_unlock_all";
	public const string STORE_UNLOCK_BUY_CANDIES_MOLD = "pfc_unlock_candies_mold";
	public const string STORE_UNLOCK_BUY_CANDIES = "pfc_unlock_candies";
	public const string STORE_UNLOCK_BUY_FLAVOR = "pfc_unlock_flavor";
	public const string STORE_UNLOCK_BUY_FUN = "pfc_unlock_fun";
	public const string STORE_UNLOCK_BUY_STICKS = "pfc_unlock_sticks";
	public const string STORE_UNLOCK_BUY_TOPPINGS = "pfc_unlock_toppings";

	//Flurry Constants
	public const string FLURRY_STORE = "Store";
    /// <summary>
    /// Flurry labels may contain spaces and mixed case; the value text, not the field name,
    /// identifies each event.
    /// </summary>
    public const string FLURRY_UNLOCK_ALL ="All Unlock";
    public const string FLURRY_UNLOCK_SECOND = "Second Shop Scene";
    public const string FLURRY_UNLOCK_FORTH = "Forth Shop Scene";
	public const string FLURRY_REMOVEADS = "removeAds";

	/// <summary>
	/// CHECK_ADS_FREE is removeads, which differs only in case from FLURRY_REMOVEADS (removeAds)
	/// and is not the store id cts_removeads, so these three must not be swapped.
	/// </summary>
	public const string CHECK_SECOND_LEVEL_LOCK = "seconed_level_lock";
	public const string CHECK_FORTH_LEVEL_LOCK = "forth_level_lock";
	public const string CHECK_ADS_FREE = "removeads";

    public const string FLURRY_UNLOCK_IGLOO = "Unlock Igloo";
    public const string FLURRY_UNLOCK_BEAR = "Unlock Bear";
    public const string FLURRY_UNLOCK_STICKERS = "Unlock Stickers";
    public const string FLURRY_UNLOCK_BANDAGES = "Unlock Bandages";
	public const string FLURRY_MOREFUN = "MoreFun";
	public const string FLURRY_CAPTURE = "Capture";
	public const string FLURRY_REPLAY = "Replay";
    public const string FLURRY_FACEBOOK = "facebook";
	public const string FLURRY_FACEBOOK_PAGE_LIKE = "Zalvozo Page Like";
	public const string FLURRY_HOME = "home";
	public const string FLURRY_PALLETE = "pallete";
	
	public const string FLURRY_RESET = "Reset";

	public const string FACEBOOK_DIALOG = "facebook_dialog";
	public const string TOY_UNLOCK = "toy_unlock";

	//Play Handler constants
	public const string CHECK_TOPPINGS_LOCKED= "CHECK_TOPPINGS_";
	/// <summary>
	/// Numbered keys run from 1 to 15, not 0 to 14; each equals CHECK_TOPPINGS_LOCKED plus the
	/// number plus _LOCKED, e.g. CHECK_TOPPINGS_ + 7 + _LOCKED gives CHECK_TOPPINGS_7_LOCKED.
	/// </summary>
	public const string CHECK_TOPPINGS_1_LOCKED= "CHECK_TOPPINGS_1_LOCKED";
	public const string CHECK_TOPPINGS_2_LOCKED= "CHECK_TOPPINGS_2_LOCKED";
	public const string CHECK_TOPPINGS_3_LOCKED= "CHECK_TOPPINGS_3_LOCKED";
	public const string CHECK_TOPPINGS_4_LOCKED= "CHECK_TOPPINGS_4_LOCKED";
	public const string CHECK_TOPPINGS_5_LOCKED= "CHECK_TOPPINGS_5_LOCKED";
	public const string CHECK_TOPPINGS_6_LOCKED= "CHECK_TOPPINGS_6_LOCKED";
	public const string CHECK_TOPPINGS_7_LOCKED= "CHECK_TOPPINGS_7_LOCKED";
	public const string CHECK_TOPPINGS_8_LOCKED= "CHECK_TOPPINGS_8_LOCKED";
	public const string CHECK_TOPPINGS_9_LOCKED= "CHECK_TOPPINGS_9_LOCKED";
	public const string CHECK_TOPPINGS_10_LOCKED= "CHECK_TOPPINGS_10_LOCKED";
	public const string CHECK_TOPPINGS_11_LOCKED= "CHECK_TOPPINGS_11_LOCKED";
	public const string CHECK_TOPPINGS_12_LOCKED= "CHECK_TOPPINGS_12_LOCKED";
	public const string CHECK_TOPPINGS_13_LOCKED= "CHECK_TOPPINGS_13_LOCKED";
	public const string CHECK_TOPPINGS_14_LOCKED= "CHECK_TOPPINGS_14_LOCKED";
	public const string CHECK_TOPPINGS_15_LOCKED= "CHECK_TOPPINGS_15_LOCKED";

	/// <summary>
	/// Prefix for building candy lock keys; appending an index from 1 to 15 and then _LOCKED
	/// reproduces the numbered constants below, such as CHECK_CANDIES_12_LOCKED.
	/// </summary>
	public const string CHECK_CANDIES_LOCKED = "CHECK_CANDIES_";
	public const string CHECK_CANDIES_1_LOCKED = "CHECK_CANDIES_1_LOCKED";
	public const string CHECK_CANDIES_2_LOCKED= "CHECK_CANDIES_2_LOCKED";
	public const string CHECK_CANDIES_3_LOCKED= "CHECK_CANDIES_3_LOCKED";
	public const string CHECK_CANDIES_4_LOCKED= "CHECK_CANDIES_4_LOCKED";
	public const string CHECK_CANDIES_5_LOCKED= "CHECK_CANDIES_5_LOCKED";
	public const string CHECK_CANDIES_6_LOCKED= "CHECK_CANDIES_6_LOCKED";
	public const string CHECK_CANDIES_7_LOCKED= "CHECK_CANDIES_7_LOCKED";
	public const string CHECK_CANDIES_8_LOCKED= "CHECK_CANDIES_8_LOCKED";
	public const string CHECK_CANDIES_9_LOCKED= "CHECK_CANDIES_9_LOCKED";
	public const string CHECK_CANDIES_10_LOCKED= "CHECK_CANDIES_10_LOCKED";
	public const string CHECK_CANDIES_11_LOCKED= "CHECK_CANDIES_11_LOCKED";
	public const string CHECK_CANDIES_12_LOCKED= "CHECK_CANDIES_12_LOCKED";
	public const string CHECK_CANDIES_13_LOCKED= "CHECK_CANDIES_13_LOCKED";
	public const string CHECK_CANDIES_14_LOCKED= "CHECK_CANDIES_14_LOCKED";
	public const string CHECK_CANDIES_15_LOCKED= "CHECK_CANDIES_15_LOCKED";

	/// <summary>
	/// Fun items follow the same scheme; an index of 0 or 16 would yield a key that matches none of
	/// these constants.
	/// </summary>
	public const string CHECK_FUN_LOCKED = "CHECK_FUN_";
	public const string CHECK_FUN_1_LOCKED = "CHECK_FUN_1_LOCKED";
	public const string CHECK_FUN_2_LOCKED = "CHECK_FUN_2_LOCKED";
	public const string CHECK_FUN_3_LOCKED = "CHECK_FUN_3_LOCKED";
	public const string CHECK_FUN_4_LOCKED = "CHECK_FUN_4_LOCKED";
	public const string CHECK_FUN_5_LOCKED = "CHECK_FUN_5_LOCKED";
	public const string CHECK_FUN_6_LOCKED = "CHECK_FUN_6_LOCKED";
	public const string CHECK_FUN_7_LOCKED = "CHECK_FUN_7_LOCKED";
	public const string CHECK_FUN_8_LOCKED = "CHECK_FUN_8_LOCKED";
	public const string CHECK_FUN_9_LOCKED = "CHECK_FUN_9_LOCKED";
	public const string CHECK_FUN_10_LOCKED = "CHECK_FUN_10_LOCKED";
	public const string CHECK_FUN_11_LOCKED = "CHECK_FUN_11_LOCKED";
	public const string CHECK_FUN_12_LOCKED = "CHECK_FUN_12_LOCKED";
	public const string CHECK_FUN_13_LOCKED = "CHECK_FUN_13_LOCKED";
	public const string CHECK_FUN_14_LOCKED = "CHECK_FUN_14_LOCKED";
	public const string CHECK_FUN_15_LOCKED = "CHECK_FUN_15_LOCKED";

}
