/*
 * Runs the sticker scene. It shows the foot chosen earlier and passes button presses on to dialog
 * scripts by setting GameManager fields that those scripts poll.
 */
using UnityEngine;

public class StickerScene : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		GameObject.Find ("ind").renderer.sortingOrder = 1;
				// moldSelected 2 swaps foot1 to the foot2 sprite.
				if (GameManager.Instance.moldSelected == 2) {
						GameObject.Find ("foot1").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("foot1").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("foot2"));
				}
	}
	
	// Update is called once per frame
	void Update () {

	}


	void onBtn()
	{
		// The name is set before the flag because StickerDialogScene reads it while building the
		// dialog.
		GameManager.Instance.s_DialogObjectName="stickers";
		GameManager.Instance.isStickerDialogClicked=true;
	}

	void onPatch(int i)
	{
		// Patches go through DressupDialogScene and b_IsDialogClicked, not the sticker flag.
		DressupDialogScene.itemPosition(GameObject.Find("patch"+i));
		GameManager.Instance.s_DialogObjectName="patches";
		GameManager.Instance.b_IsDialogClicked=true;
	}


	void onNext()
	{
		// Removes the button and next controls, then slides home, restart and capture to x = -3.5.
		Destroy(GameObject.Find("button"));
		Destroy (GameObject.Find ("next"));
		iTween.MoveTo(GameObject.Find("home"),iTween.Hash("x",-3.5f,"time",0.5f,"easeType",iTween.EaseType.easeInSine));
		iTween.MoveTo(GameObject.Find("restart"),iTween.Hash("x",-3.5f,"time",0.5f,"easeType",iTween.EaseType.easeInSine));
		iTween.MoveTo(GameObject.Find("capture"),iTween.Hash("x",-3.5f,"time",0.5f,"easeType",iTween.EaseType.easeInSine));

	}

	void btnEvent(int i)
	{
		if(i==1)
		{
			// bgSound is destroyed only when loading scene 1.
			Destroy(GameObject.Find("bgSound"));
		}
		Application.LoadLevel(i);
	}
}
