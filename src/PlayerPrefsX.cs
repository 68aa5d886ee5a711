/*
 * Stores booleans in PlayerPrefs as the ints 1 and 0.
 */
using UnityEngine;


// Simple class to save and retrieve boolean variable values from PlayerPrefrences
public class PlayerPrefsX {
	
	public static void SetBool(string name, bool booleanValue){
    	PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
	}
	
	
	public static bool GetBool(string name){
    	// A missing key reads as 0 and so as false.
    	return PlayerPrefs.GetInt(name) == 1 ? true : false;
	}
	
	
	public static bool GetBool(string name, bool defaultValue){
    	// The default applies only when the key is absent; a stored false is returned as false.
    	if(PlayerPrefs.HasKey(name)) {
        return GetBool(name);
    	}
    return defaultValue;
	}
	
}
