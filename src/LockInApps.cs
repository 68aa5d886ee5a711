/*
 * Sets the saved lock flags once, on the very first launch, guarded by isFirstTime: fun items 1 to
 * 5 unlocked, items 6 to 10 and the second and fourth levels locked, and ads on. Later launches
 * leave unlocks and purchases as they are.
 */
using UnityEngine;
public class LockInApps : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if(PlayerPrefsX.GetBool("isFirstTime",false) == false)
		{
			PlayerPrefsX.SetBool("isFirstTime",true);
			
			PlayerPrefsX.SetBool("CHECK_FUN_1_LOCKED", false);
			PlayerPrefsX.SetBool("CHECK_FUN_2_LOCKED", false);
			PlayerPrefsX.SetBool("CHECK_FUN_3_LOCKED", false);
			PlayerPrefsX.SetBool("CHECK_FUN_4_LOCKED", false);
			
			PlayerPrefsX.SetBool("CHECK_FUN_5_LOCKED", false);
			PlayerPrefsX.SetBool("CHECK_FUN_6_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_FUN_7_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_FUN_8_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_FUN_9_LOCKED", true);
			PlayerPrefsX.SetBool("CHECK_FUN_10_LOCKED", true);
			PlayerPrefsX.SetBool("forth_level_lock",true);
			
			PlayerPrefsX.SetBool("seconed_level_lock",true);
			PlayerPrefsX.SetBool("removeads",true);
		}
	}
	
}
