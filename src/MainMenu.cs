using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {
	bool once;		//bool for banner visibility, it'll ensure that banner will only disappear from all the rest of screens when ads is removed from playerprefs
	// Use this for initialization
	void Start () {
		GameObject.Find ("foam").renderer.sortingOrder = 20;
		StartCoroutine (loadtitle ());
		StartCoroutine (loadButton ());
		GameManager.Instance.i_SceneNo=1;	//scene number for back button from different levels/screens

		if(PlayerPrefs.GetInt("rating_dialog",0)%3 ==0)		//bool to determined appearing of rating dialog if launched 3rd time
		{
			StartCoroutine(ShowRateUsDialog());
		}

		if (PlayerPrefsX.GetBool ("removeads", true)) {
			AdsHandler.Instance.ShowAdmobInterstitial();		//ads have not been removed, show the interstitial
		} else if (!PlayerPrefsX.GetBool ("removeads", true)) {
			once=true;
			AdsHandler.Instance.HideAdmob ();		//it'll ensure that banner will only disappear from all the rest of screens when ads is removed from playerprefs
		}
	}

	public IEnumerator ShowRateUsDialog(){		//as described above
		if (!GameManager.Instance.onceLaterPressed) {
						yield return new WaitForSeconds (1);

						iTween.MoveTo (GameObject.Find ("RatingDialog"), iTween.Hash ("position", new Vector3 (-0.1140528f, -0.2920271f, 0f), "easeType", iTween.EaseType.easeOutQuad, "time", 1.0f, "oncompletetarget", gameObject));
				}
	}

	public void exitGame(string message)		// callback from native android message box
	{
		Application.Quit();
	}

	// Update is called once per frame
	void Update () {

		if (Application.platform == RuntimePlatform.Android)	// If the back button is pressed
		{
			if (Input.GetKeyDown (KeyCode.Escape))
			{
				Debug.Log("hiiiii");
				AdsHandler.Instance.loadAndroidNative();
				AdsHandler.Instance.obj.Call("showAlert", "exitGame", "MainMenu", "Are you sure you want to exit ?");		// calls native android message box


			}
		}

		if (!PlayerPrefsX.GetBool ("removeads", true) && !once) {		//if ads have been removed, hide admob once
			once=true;
			AdsHandler.Instance.HideAdmob ();
		}
	}

	IEnumerator loadtitle() {

		yield return new WaitForSeconds(0.5f);
		
		iTween.MoveTo(GameObject.Find("crazy"),iTween.Hash("x",1.75f,"time",0.5f,"easeType",iTween.EaseType.easeInSine));
		
		yield return new WaitForSeconds(0.5f);

		iTween.MoveTo(GameObject.Find("surgery"),iTween.Hash("x",2.07f,"time",0.5f,"easeType",iTween.EaseType.easeInSine));
		
		yield return new WaitForSeconds(0.5f);

		iTween.MoveTo(GameObject.Find("toe"),iTween.Hash("x",1.78f,"time",2f,"easeType",iTween.EaseType.easeInSine));
	
	}

	IEnumerator loadButton(){

		yield return new WaitForSeconds(1.5f);

		iTween.MoveTo(GameObject.Find("play"),iTween.Hash("y",-1.29f,"time",0.5f,"easeType",iTween.EaseType.easeInSine));
			
		yield return new WaitForSeconds(0.5f);

		iTween.MoveTo(GameObject.Find("moreFun"),iTween.Hash("x",2.83f,"time",0.5f,"easeType",iTween.EaseType.easeInSine));
		iTween.MoveTo(GameObject.Find("store"),iTween.Hash("x",2.83f,"time",0.8f,"easeType",iTween.EaseType.easeInSine));
	}

	void btnEvents(int i)
		{
		switch (i) {
				case 1:
			AdsHandler.Instance.LoadPlumMoreFun();
						break;
				case 2:
						Application.LoadLevel (i);
						break;
												
		
				}
		}
	
	}
