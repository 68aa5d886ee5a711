using UnityEngine;

public class FootSelection : MonoBehaviour {
	bool once;		//check if sencond level is unlocked then once variable will ensure that unlock once

	// Use this for initialization
	void Start () {
		if (!PlayerPrefsX.GetBool ("seconed_level_lock", true)) {
			once = true;
			GameObject.Find("lock").SetActive(false);		//hides the lock when the second level is unlocked
		}
		if (PlayerPrefsX.GetBool ("removeads", true)) {
			AdsHandler.Instance.InitializeAdmobInterstitial();		//initializing admob intertitial
			AdsController.showLeadboltInterstitialManually();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Destroy(GameObject.Find ("bgSound"));	//destroy background sound while moving to other screens
				Application.LoadLevel(1);
			}
		}
		if (!PlayerPrefsX.GetBool ("seconed_level_lock", true) && !once) {
			once = true;
			GameObject.Find("lock").SetActive(false);	//unlocks the second level, if bought. It wont run multiple times
		}
	}

	void btnEvents(int i)
	{
		GameManager.Instance.moldSelected=i;
		switch(i)
		{
		case 1:
			Application.LoadLevel(3);
			break;
		case 2:
			if(!PlayerPrefsX.GetBool("seconed_level_lock",true))
			{
				Application.LoadLevel(3);
			}
			else
			{
				SSTouchScript.BuySecondLevel();		// invokes payment process to unlock second level, if not bought
			}
			break;

		}
	}
}
