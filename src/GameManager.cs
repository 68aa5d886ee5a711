/*
 * Holds game-wide state as a lazily created plain C# singleton. It is not a Unity object, so its
 * fields survive scene loads for as long as the app runs. Scene scripts read and write the public
 * flags directly, and two static helpers change saved PlayerPrefsX flags for unlocks.
 */
using UnityEngine;

/*
 * GameManager class is used to save & retrieve save game data.
 */ 

public class GameManager {
	
	
	private static GameManager instance;

	private GameObject gameSound;
	
	public int i_SelectedMask = 1;
	public int i_Selectedbandage = 1;
	
	// Chapter 7
	public int i_SelectedCloth = 1;
	
	public int i_SceneNo = 1;
	
	public AndroidJavaObject admobADObj;//To show AdmobAds
	
	
	
	// To show Dialog for stickers or Select Dress
	
	public string s_DialogObjectName;

	
	public bool b_isStickerSelected;
	public GameObject buttonsStickers;
	public int i_SelectedSticker;
	
	public GameObject buttonsDressup;
	public bool b_isBandageSelected;
	public GameObject buttonsBandage;
	public int i_SelectedBandage;
	
	
	public bool b_isDressSelected;
	
	public bool eat;
	
	
	// To check selected item from Parse Dialog Box
	public int i_selectedItem;
	/// <summary>
	/// Set by DressupDialogScene.addSelectedItem, together with i_selectedItem, which holds the
	/// number of the chosen grid item.
	/// </summary>
	public bool b_itemSelected;
	

	public bool isAdsOnScreen1 = false;
	public bool isAdsOnScreen2 = false;

	public bool adsChk = false;
	public bool adsChk2 = false;
	public bool isStickerDialogClicked = false;
	
	public int falvorSelected = 1;
	public int moldSelected = 1;
	public int stickSelected = 1;


	// FUN STATION SCENE - CHAPTER 5
	public bool onceLaterPressed = false;
	/// <summary>
	/// While true, FSCMainScript.CaptureButtonUp does nothing; the Facebook button and the congo
	/// coroutines clear it.
	/// </summary>
	public bool isDialogVisible = false;
	
	
	public int selectedTopping, selectedFun, selectedCandies, selectedAddon, selectedWallpapper;


	// Game Scene - CHAPTER 4
	// To show hand sprite on top of screen 
	public bool dusterDone;
	public bool brushDone;
	public bool spoungeDone;
	public bool touchDown;
	public bool handBrushDone;


	
	// Ice Lolly scene
	public bool isIceToApply;
	// Bandage scene
	
	public bool isPatch3;
	/// <summary>
	/// DressupDialogScene clears the isPatch flags when a patch is chosen or the dialog is closed.
	/// </summary>
	public bool isPatch2;
	public bool isPatch1;

	public bool istouchUp;
	
	
	// Juice scene
	public int selectedFlavour;
	public int juiceSelected;
	
	
	// To Call Dialog Box
	public bool b_IsDialogClicked;

	/// <summary>
	/// Private, so Instance is the only way to get one.
	/// </summary>
	private GameManager() {
		
	}

	public static GameManager Instance
    {
        get {
            if (instance == null) {
                instance = new GameManager();
            }
            return instance;
        }
    }

	public void loaddefaults()
	{
		// Resets only handBrushDone; every other field keeps its current value.
		handBrushDone = false;
		
	}
	
	public static void unlock2ndLevel(){
		
		// Writes false to the saved lock flag that LockInApps sets to true on first run.
		PlayerPrefsX.SetBool("seconed_level_lock",false);
	}
	
	public static void removeads(){
		
		// False stops FSCMainScript.Start from showing the Chartboost ad on later launches.
		PlayerPrefsX.SetBool("removeads",false);
	}
}
