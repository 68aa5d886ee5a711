using UnityEngine;

/*
 * Utils class holds the game's layout and unlock helpers.
 */
public class Utils {

	// pixels of the game's 800 x 480 layout to pixels of this screen
	public static float getX(float x) {
		return x * Screen.width / 800;
	}

	public static float getY(float y) {
		return y * Screen.height / 480;
	}

	public static void unlock4thLevel() {
		PlayerPrefsX.SetBool("forth_level_lock",false);
	}

	// unlocks every flag that LockInApps locks on the first launch
	public static void unlockAll() {
		for(int i = 6; i <= 10; i++) {
			PlayerPrefsX.SetBool("CHECK_FUN_"+i+"_LOCKED",false);
		}
		unlock4thLevel();
		GameManager.unlock2ndLevel();
		GameManager.removeads();
	}
}
