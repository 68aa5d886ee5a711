/*
 * Builds a sticker-picker dialog at runtime out of tk2d sprites and tears it down after a choice.
 * Another script sets s_DialogObjectName and isStickerDialogClicked in GameManager. Update polls
 * that flag, clears it, hides the shared sticker buttons and calls loadDialog, which lays out a
 * grid of clickable items plus a close cross as children of this object. Clicking an item creates
 * a free-standing sticker and removes the dialog. The cross only removes it. Both paths end in
 * EnableButtons, which shows the buttons again.
 */
using UnityEngine;
using System.Collections;

public class StickerDialogScene : MonoBehaviour {
	/// <summary>
	/// Every sprite here is looked up by name in this collection, so the names item1..item15,
	/// pannel and cross must exist in it.
	/// </summary>
	public tk2dSpriteCollectionData collection;
	private tk2dSprite bgSprite,crossSprite;
	private string gameObjName;
	private GameObject dialogBgGO,dialogCrossGO,sparkles,sparklesSound;
	/// <summary>
	/// Items draw at sortOrder, the cross at sortOrder - 1 and the background at sortOrder - 2,
	/// keeping items on top.
	/// </summary>
	public int sortOrder;
	private float startX,startY,xIncrement,yIncrement,horPad,verPad;
	private int rows,cols;
	private ArrayList ItemList;
	private int numberofElements;
	private bool itemsFinished;

	private GameObject mParentGm;

	public static Vector2 itemPos;
	public static GameObject itemObj;

	GameObject buttonClickSoundObject;

	GameObject BtnNext;

	private tk2dSprite _SBanadage;

	// Use this for initialization
	void Start () {
		GameObject.Find ("stars").renderer.sortingOrder = 50;
		sparkles = GameObject.Find ("stars");
		sparklesSound = GameObject.Find ("Sparkles");
		// Stored in GameManager so Update can hide it and EnableButtons can show it again; it must
		// be found here, before the first SetActive call in Update.
		GameManager.Instance.buttonsStickers = GameObject.Find ("button");
	}



	void clickOnItem (int num){
		Debug.Log ("value of num " + num);
		addSelectedItem (num);
		destroyChilds ();
	}

	void crossButtonClicked() {
		destroyChilds ();
		EnableButtons ();
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is cleared before the dialog is built, so one click builds exactly one dialog.
		if (GameManager.Instance.isStickerDialogClicked) {
		
			GameManager.Instance.isStickerDialogClicked=false;
			GameManager.Instance.buttonsStickers.SetActive(false);
			loadDialog ();
				}
	}




	public	void addSelectedItem(int pItemNumber){
		Debug.Log("Item Selected");
		// Only the "stickers" dialog name creates a sticker; any other name leaves the selection
		// unchanged.
		if (GameManager.Instance.s_DialogObjectName.Equals("stickers")) {
			GameManager.Instance.i_SelectedSticker = pItemNumber;
			GameManager.Instance.b_isStickerSelected = true;
			// The new sticker is created at the scene root, not under this object, so the
			// destroyChilds call that follows removes the dialog but keeps the sticker.
			GameObject itemGO = new GameObject(gameObjName+pItemNumber);

			GameObject itemGO1 = new GameObject("stck");
			itemGO1.transform.parent=itemGO.transform;
			itemGO1.AddComponent<DragAlphaIN> ();
			tk2dSprite stickerSprite = itemGO1.AddComponent<tk2dSprite> ();
			stickerSprite.Collection = collection;
			stickerSprite.SetSprite (stickerSprite.Collection.GetSpriteIdByName ("item"+GameManager.Instance.i_SelectedSticker));
			stickerSprite.transform.position = new Vector3 (0, 0, 0);
			stickerSprite.SortingOrder=16;
			sparkles.particleSystem.Play();
			sparklesSound.audio.Play(); 

			Debug.Log ("after");
			}
	}



	public void loadDialog(){
		dialogBgGO = new GameObject ("bgDialog");
		dialogCrossGO = new GameObject ("crossDialog");

		dialogBgGO.transform.parent = gameObject.transform;
		dialogCrossGO.transform.parent = gameObject.transform;


		bgSprite = dialogBgGO.AddComponent<tk2dSprite> ();
		crossSprite = dialogCrossGO.AddComponent<tk2dSprite> ();
		bgSprite.Collection = collection;
		crossSprite.Collection = collection;
		crossSprite.spriteId=25;
		bgSprite.SetSprite (bgSprite.Collection.GetSpriteIdByName ("pannel"));
		crossSprite.SetSprite (crossSprite.Collection.GetSpriteIdByName ("cross"));

		Dialogbtn dialogBtnCross = dialogCrossGO.AddComponent<Dialogbtn>();
		// The cross closes the dialog without selecting anything.
		dialogBtnCross.TouchDown_Click_Event += crossButtonClicked;





		bgSprite.SortingOrder = sortOrder - 2;
		crossSprite.SortingOrder = sortOrder - 1;

		bgSprite.transform.position = new Vector3 (0f, 0);
		crossSprite.transform.position = new Vector3 (0f, -1.985f);

		bgSprite.scale = new Vector2 (1.8f,1.2f);

	


		// Sets a 3 x 5 grid, giving 15 items named item1..item15. startY is reset here, so each
		// time the dialog opens, the grid starts at the top again.
		if (GameManager.Instance.s_DialogObjectName.Equals ("stickers")) {
			gameObjName = "item";
			startX = -2.870733f;
			startY = 1.4033227f;
			horPad = 0.7f;
			verPad = 0.5f;
			rows = 3;
			cols = 5;
				}

		ItemList = new ArrayList();

		// Indices start at 1 to match the sprite names, and nameOfParent = i is what clickOnItem
		// later receives as the item number.
		for (int i=1; i<=rows*cols; i++) {
			GameObject itemGO = new GameObject (gameObjName + i);
			itemGO.transform.parent = gameObject.transform;
			tk2dSprite mSprite = itemGO.AddComponent<tk2dSprite> ();

			Dialogbtn dialogBtn = (Dialogbtn)itemGO.AddComponent("Dialogbtn");
			dialogBtn.nameOfParent = i;
			dialogBtn.TouchDown_Click_Event_with_int_params += clickOnItem;

			mSprite.Collection = collection;
			mSprite.spriteId = i;
			mSprite.SetSprite (mSprite.Collection.GetSpriteIdByName (gameObjName + i));
			mSprite.SortingOrder = sortOrder;

			mSprite.scale = new Vector2 (0.8f,0.8f);
			ItemList.Add (mSprite);
			numberofElements++;
				}

		// Every cell is spaced by the first item's bounds, so all item sprites are expected to
		// share one size.
		float itemWidth = (((tk2dSprite)ItemList [0]).GetBounds ()).size.x;
		float itemHeight = (((tk2dSprite)ItemList [0]).GetBounds ()).size.y;

		// Column k sits at x = startX + k * (itemWidth + horPad). With itemWidth 1.0, the third
		// column lands at -2.870733 + 2 * 1.7 = 0.529267, and each row moves down by itemHeight +
		// verPad.
		for (int j=0; j<rows; j++) {
			xIncrement=startX;
			for(int k=0;k<cols;k++){
				if(j*cols+k < numberofElements){
					((tk2dSprite)ItemList[j*cols+k]).transform.position=new Vector3(xIncrement, startY);
					xIncrement=xIncrement + itemWidth + horPad;
				}else{
					itemsFinished=true;
					break;
				}
			}
			if(itemsFinished){
				break;
			}
			startY=startY -itemHeight -verPad;
		}

		gameObject.transform.Translate (new Vector3 (0f, 0f, 0f));
	}

	public void destroyChilds(){
		// childCount is read once, and Destroy only removes objects at the end of the frame, so
		// GetChild(k) stays valid for every k in the loop.
		int mCount = gameObject.transform.childCount;
		if (mCount != 0) {
			for(int k=0;k<mCount;k++){
				Destroy (transform.GetChild(k).gameObject);
				if(ItemList != null){
					ItemList.Clear();
				}
			}
		}
		// Runs even when there were no children, so the buttons are always shown again.
		EnableButtons ();
	}

	/// <summary>
	/// Stores the values in static fields shared by every instance.
	/// </summary>
	public static void itemPosition (Vector2 pos, GameObject obj){
		itemPos=pos;
		itemObj=obj;
			}


	void EnableButtons(){
		GameManager.Instance.buttonsStickers.SetActive(true);
	}

}
