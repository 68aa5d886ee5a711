/*
 * Runs the in-game toolbar actions: saving a screenshot through a native Android helper, and
 * posting one to Facebook. Capture hides the toolbar, shows a native progress dialog and writes
 * screenshot.png; screenShotCapture later passes the data folder to the helper's savePhoto and
 * shows the toolbar again. The Facebook path runs through init, login, a coroutine that grabs the
 * frame as a PNG and posts it to me/photos, and a callback that hides the wait dialog and logs
 * out. GameManager.isDialogVisible blocks capture, and the celebration coroutines clear it.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;


public class FSCMainScript : MonoBehaviour {

	private static FSCMainScript instance;
	
	public string ApiQuery = string.Empty;
	
	private GameObject BtnHome;
	private GameObject BtnReplay;
	private GameObject BtnCapture;
	private GameObject BtnFacebook;
	
	private GameObject toolbox;

	Vector3 screenPoint;
    Vector3 offset;
	
	
	// Use this for initialization
	void Start () {
			
		AdsHandler.Instance.loadAndroidNative();
		
		toolbox = GameObject.Find ("buttons");
		
		// The removeads flag defaults to true when missing, and true means ads still show;
		// GameManager.removeads sets it to false, which stops this interstitial.
		if (PlayerPrefsX.GetBool ("removeads", true)) {
						AdsHandler.Instance.ShowChartboost ();
				}
	
	}

	public static FSCMainScript Instance
	{
	    get 
	    {
	      if (instance == null) 
	      {
	       	instance = (FSCMainScript)FindObjectOfType(typeof(FSCMainScript));
	      }
	      return instance;
	    }
  	}
	
	// Update is called once per frame
	void Update () {

	
	
	}
	
	public void FacebookButtonUp() {
		
		GameManager.Instance.isDialogVisible = false;
		
		Debug.Log ("hello");
		AdsHandler.Instance.loadAndroidNative();
		// This only asks the native helper about the network; the Facebook sequence itself begins
		// at CallFBInit.
		AdsHandler.Instance.obj.Call("isNetworkOnline");
		
		FlurryAgent.Instance.logEvent("facebook");
		AdsHandler.Instance.LogEventGoogleAnalytic("facebook");
		
	}
	
	
	//------------------------------------
	
	public void CaptureButtonUp() {
		
		// Skipped while a dialog or the celebration banner is showing.
		if(!GameManager.Instance.isDialogVisible) {
		
			
			Debug.Log ("hello");
			
			CaptureScreen();
			FlurryAgent.Instance.logEvent("Capture");
			AdsHandler.Instance.LogEventGoogleAnalytic("Capture");

		}
		
	}
	
	//---------------------------------------------
	
	// For Automatic Facebook Login on app start
	void CallFBInit() {
		FB.Init(OnInitComplete, OnHideUnity);
	}
	
	//on initialization
	void OnInitComplete() {
		Debug.Log ("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		
		// The toolbar stays hidden during login and LoginCallback shows it again whatever the
		// outcome.
		disableButtons ();
		CallFBLogin ();
	}
	
	//on unity hide
	void OnHideUnity(bool isGameShown) {
		Debug.Log ("Is game showing? " + isGameShown);
	}
	
	void CallFBLogin() {
		FB.Login("email,publish_actions", LoginCallback);
	}

	void LoginCallback(FBResult result) {
		
		if (FB.IsLoggedIn) {
			
			StartCoroutine(TakeScreenshot());
			AdsHandler.Instance.obj.Call("showWaitDialog");
			enableButtons();
			
		} else {
			enableButtons();
			Debug.Log("The use is not logged in properly **");
		}
		Debug.Log("LoginCallback****** Called****"); 
		
	}
	
	IEnumerator TakeScreenshot() {		
			// ReadPixels must run after rendering has finished, so the coroutine waits for the end
			// of the frame before copying the whole screen.
			yield return new WaitForEndOfFrame();
			int width = Screen.width;
			int height = Screen.height;
			// RGB24 drops alpha and false turns off mipmaps, so the PNG is a plain full-screen
			// image.
			Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false );
			// Read screen contents into the texture
			tex.ReadPixels( new Rect(0, 0, width, height), 0, 0 );
			tex.Apply();
          	
			byte[] screenshot = tex.EncodeToPNG();
			Destroy(tex);
	
			WWWForm wwwForm = new WWWForm();
			wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
			wwwForm.AddField("message", " Download Crazy Toe Surgery Doctor Game now and become a tow surgeon in action. Treat your injured patients, stitch the wounds, and use the healer all in your own crazy toe clinic.\nhttps://play.google.com/store/apps/details?id=com.example.crazy.toe.surgery");
			FB.API("me/photos", Facebook.HttpMethod.POST, Callback, wwwForm);
	
	}
	
	void Callback(FBResult result) {
		AdsHandler.Instance.obj.Call("hideWaitDialog");
		// Logs out after every post, success or error, so each share needs a fresh login.
		CallFBLogout();
		// ApiQuery is empty unless set in the inspector, so a successful post normally takes the
		// toast branch.
		if(result.Error != null)
		{
			Debug.Log ("Error Response:\n" + result.Error);
		}
		else if (!ApiQuery.Contains("/picture"))
		{
			Debug.Log ("Success Response:\n" + result.Text);
			
			AdsHandler.Instance.obj.Call("showToast","Photo posted successfully !");
			FlurryAgent.Instance.logEvent("Photo posted successfully");
		}
		else
		{
			Debug.Log ("Success Response:\n");
		}
	}
	
	
	void CallFBLogout() {
		FB.Logout();
	}
	
	public void disableButtons() {
		toolbox.SetActive (false);
		
	}
	
	public void enableButtons() {
		Debug.Log ("btn visible");
		toolbox.SetActive (true);
		
	}
	
	
	public void CaptureScreen() {
		Debug.Log ("hello");
		disableButtons();
			
		AdsHandler.Instance.loadAndroidNative();
		AdsHandler.Instance.obj.Call("showProgressDialog");
		
		FlurryAgent.Instance.logEvent ("Capture");
	
		string FileName = "screenshot.png";
		// With a relative name Unity writes the file under persistentDataPath on mobile, the same
		// folder screenShotCapture passes to savePhoto.
		Application.CaptureScreenshot (FileName);
		
		Debug.Log ("Application Data-->" + Application.persistentDataPath);
		
	}

		public void screenShotCapture() {
		
			Debug.Log("call back  of capture screenshot");
			
			
			AdsHandler.Instance.loadAndroidNative();
			AdsHandler.Instance.obj.Call("savePhoto",Application.persistentDataPath);
			
			enableButtons();
			
			AdsHandler.Instance.loadAndroidNative();
			AdsHandler.Instance.obj.Call("showToast","Wallpaper personalized successfully !");
		}
		
		
		public void AddMask(float x,float y){
			// Only points inside this world-space rectangle leave a mask; points outside it are
			// ignored.
			if((x > -1.549063 && x < 1.986897) && ( y < 3.704161 && y > -2.551768)){
				Debug.Log ("eating");
				// Clones the scene's DepthMask object at the point, so each call adds another
				// mask.
				Instantiate(GameObject.Find ("DepthMask"),new Vector3(x,y,0),Quaternion.identity);
				// The sound starts only when idle, so repeated calls while it plays do not restart
				// it.
				if(GameObject.Find("EatSound").audio.isPlaying == false){
					GameObject.Find ("EatSound").audio.Play();
				}
			}
			
		}
		
		
		
		IEnumerator onInjection() {
			// Slides the congo banner to x 0 over half a second, keeps it there for about 2.5
			// seconds, slides it off to x -5, then clears isDialogVisible so capture works again.
			yield return new WaitForSeconds(0.1f); 
			iTween.MoveTo(GameObject.Find("congo"),iTween.Hash("x",0f,"easeType",iTween.EaseType.easeInOutElastic,"time",0.5f));
			yield return new WaitForSeconds(3);
			iTween.MoveTo(GameObject.Find("congo"),iTween.Hash("x",-5f,"easeType",iTween.EaseType.easeInOutElastic,"time",0.5f));
			GameManager.Instance.isDialogVisible = false;
		}
		
		
		IEnumerator onInjection2() {
			// Same timing and movement as onInjection.
			yield return new WaitForSeconds(0.1f); 
			iTween.MoveTo(GameObject.Find("congo"),iTween.Hash("x",0f,"easeType",iTween.EaseType.easeInOutElastic,"time",0.5f));
			yield return new WaitForSeconds(3);
			iTween.MoveTo(GameObject.Find("congo"),iTween.Hash("x",-5f,"easeType",iTween.EaseType.easeInOutElastic,"time",0.5f));
			GameManager.Instance.isDialogVisible = false;
		}
		
}
