/*
 * Builds and removes the patch-picker pop-up. Update polls GameManager.b_IsDialogClicked, clears
 * it, hides the bandage toolbar and calls loadDialog. loadDialog creates a background, a close
 * cross and a grid of numbered patch sprites as children of this object, each wired through
 * Dialogbtn to clickOnItem with its number. Picking one paints that patch onto the static itemObj,
 * which itemPosition must have set beforehand, and destroyChilds then removes the pop-up and
 * restores the toolbar. The cross does the same without painting anything.
 */
using UnityEngine;
using System.Collections;
using System;


public class DressupDialogScene : MonoBehaviour {
	
	public tk2dSpriteCollectionData collection;
	
	private tk2dSprite bgSprite;
	

	
	private tk2dSprite crossSprite;
	private string gameObjName;
	private GameObject dialogBgGO;
	private GameObject dialogCrossGO;
	private GameObject sparkles;
	private GameObject sparklesSound;
	
	public int sortOrder;
	private float startX, startY;
	private float horPad, verPad;
	private int rows, cols;

	/// <summary>
	/// Holds the grid's tk2dSprite items in creation order, so index row*cols+col holds item number
	/// index+1.
	/// </summary>
	ArrayList ItemList;
	int numberofElements;
	bool itemsFinished = false;
	private float xIncrement;
	
	private GameObject mParentGm;
	public static Vector2 itemPos;
	
	/// <summary>
	/// The patch on the patient that the next choice applies to; addSelectedItem and
	/// crossButtonClicked both read its name, so it must be set before the dialog opens.
	/// </summary>
	public static GameObject itemObj;
	 private GameObject buttonClickSoundObject;
	
	
	private tk2dSprite _SBanadage;
	
	private GameObject BtnNext;
	
	void Start() {
		
		// Find only sees active objects, so tools2 must be active when the scene starts for the
		// toolbar reference to be stored.
		GameManager.Instance.buttonsBandage = GameObject.Find ("tools2");
		
	}

	 void clickOnItem(int num) {
		
		if(GameManager.Instance.s_DialogObjectName.Equals("patches")) {
				
				addSelectedItem(num);
			
			destroyChilds();
			
		}
		
		
	}
	
	
	
	void disAbleBtns() {
		GameManager.Instance.buttonsBandage.SetActive (false);
	}
	
	void crossButtonClicked() {
		// Closing without a choice clears the matching isPatch flag just as a choice does.
		if (itemObj.transform.name.Equals ("patch1")) {
				GameManager.Instance.isPatch1 = false;
		} else if (itemObj.transform.name.Equals ("patch2")) {
				GameManager.Instance.isPatch2 = false;
		} else if (itemObj.transform.name.Equals ("patch3")) {
				GameManager.Instance.isPatch3 = false;
		}
		
		
		destroyChilds();
		
		EnableButtons();
	}
	
	
	// Update is called once per frame
	void Update () {
			
			
		if(GameManager.Instance.b_IsDialogClicked)
		{
			// The flag is cleared first so the dialog is built only once per request.
			GameManager.Instance.b_IsDialogClicked = false;
			
			disAbleBtns ();
			
			loadDialog();
		}
	}

	public void addSelectedItem(int pItemNumber)
	{
		GameManager.Instance.i_selectedItem = pItemNumber;
		Debug.Log ("item NUmber" + pItemNumber);
		
		GameManager.Instance.b_itemSelected = true;
		
		if(GameManager.Instance.s_DialogObjectName.Equals("patches")) {
			 // Sprite names follow "<number>_03", the same as the grid item names, so choosing
			 // item 4 paints sprite "4_03" onto the patch.
			 itemObj.GetComponent<tk2dSprite>().SetSprite (itemObj.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(GameManager.Instance.i_selectedItem+"_03"));
			
			
			if(itemObj.transform.name.Equals("patch1")) {
				GameManager.Instance.isPatch1 = false;
			}else if(itemObj.transform.name.Equals("patch2")) {
				GameManager.Instance.isPatch2 = false;
			}else if(itemObj.transform.name.Equals("patch3")) {
				GameManager.Instance.isPatch3 = false;
			}
		}
		
		// Moves the stars particle effect onto the patch and plays it as feedback.
		GameObject.Find("stars").transform.position = itemObj.transform.position;
		GameObject.Find("stars").particleSystem.Play ();
		
		itemObj.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		
	}
	
	
	public void loadDialog() 
	{
		dialogBgGO = new GameObject("bgDialog");
		dialogCrossGO = new GameObject("crossDialog");
		
		dialogBgGO.transform.parent = this.gameObject.transform;
		dialogCrossGO.transform.parent = this.gameObject.transform;
		
		bgSprite = dialogBgGO.AddComponent<tk2dSprite>();
		
		crossSprite = dialogCrossGO.AddComponent<tk2dSprite>();
		
		bgSprite.Collection = collection;
		crossSprite.Collection = collection;
		
		crossSprite.spriteId = 25;
		
		bgSprite.SetSprite(bgSprite.Collection.GetSpriteIdByName("dlg_box"));
		crossSprite.SetSprite(crossSprite.Collection.GetSpriteIdByName("cross"));
		
		Dialogbtn dialogBtnCross = (Dialogbtn) dialogCrossGO.AddComponent("Dialogbtn");
		dialogBtnCross.TouchDown_Click_Event += crossButtonClicked;
		
		// The background sits two below sortOrder and the cross one below, so the grid items,
		// drawn at sortOrder, appear on top.
		bgSprite.SortingOrder = sortOrder -2;
		crossSprite.SortingOrder = sortOrder-1;
		
		bgSprite.transform.position = new Vector3(0,0);
		bgSprite.scale = new Vector2(1.5f,0.8f);
		
		crossSprite.transform.position = new Vector3(0,-1.9f);
		

		if(GameManager.Instance.b_IsDialogClicked)
		{
			
		}



		if(GameManager.Instance.s_DialogObjectName.Equals("patches")) {
			gameObjName = string.Empty;
			// rows and cols are set only for the patches dialog; 5 by 3 gives items 1 to 15, and
			// because gameObjName is empty they are named "1_03" to "15_03".
			startX = -2.070733f;  startY = 1.533227f; horPad = 1.7f; verPad = 0.4f; rows = 5; cols= 3;
		}
		
		ItemList = new ArrayList();
		
		for(int i=1;i<= rows*cols;i++) {
			 GameObject itemGO= new GameObject(gameObjName+i+"_03");
			itemGO.transform.parent = this.gameObject.transform;
			
			tk2dSprite mSprite = itemGO.AddComponent<tk2dSprite>();
			Dialogbtn dialogBtn = (Dialogbtn) itemGO.AddComponent("Dialogbtn");
			dialogBtn.nameOfParent = i;
			dialogBtn.TouchDown_Click_Event_with_int_params += clickOnItem;
			
			mSprite.Collection = collection;
			
			// The index set here is replaced by the name lookup in the SetSprite call below.
			mSprite.spriteId = i;
			if(GameManager.Instance.s_DialogObjectName.Equals("wallpaper")) {
				mSprite.scale = new Vector2(0.7f,0.7f);
			}
			
			mSprite.SetSprite(mSprite.Collection.GetSpriteIdByName(gameObjName+i+"_03"));
			
			
			
			if(GameManager.Instance.s_DialogObjectName.Equals("toppings")) {
				mSprite.SetSprite(mSprite.Collection.GetSpriteIdByName(gameObjName+i));
			}
			
			mSprite.SortingOrder = sortOrder;
			ItemList.Add(mSprite);
			if(GameManager.Instance.s_DialogObjectName.Equals("toppings")) {
				
				
			}
			numberofElements++;
		}
		// Every cell is spaced by the first item's bounds, so the layout assumes all patch sprites
		// are the same size.
		float itemWidth= ((tk2dSprite)ItemList[0]).GetBounds().size.x;
		float itemHeight= ((tk2dSprite)ItemList[0]).GetBounds().size.y;
		
		for(int j=0; j<rows ; j++) {
			// Each row restarts at startX and steps right by item width plus horPad; with a width
			// of 1.0 the three columns land at about -2.07, 0.63 and 3.33, and each row then moves
			// down by item height plus verPad.
			xIncrement = startX;
			
			for(int i=0;i<cols ;i++) {
				if( j*cols+i < numberofElements) {
					((tk2dSprite)ItemList[j*cols+i]).transform.position = new Vector3(xIncrement,startY);
			
					 xIncrement += (itemWidth + horPad);
				}else {
					itemsFinished = true;
					break;
				}
			}
			if(itemsFinished) {
				break;
			}
			startY -=(itemHeight + verPad);
			 
		}
		
		this.gameObject.transform.Translate(new Vector3(0,0,0));
	}
	
	

	public void destroyChilds() {
		int count = this.gameObject.transform.childCount;
		if(count != 0) {
			// Destroy takes effect at the end of the frame, so childCount and GetChild(i) stay
			// stable while the loop runs.
			for(int i=0; i < count ; i++) {
				Destroy(this.transform.GetChild(i).gameObject);
				if(ItemList!= null) {
					ItemList.Clear();
				}
				
			}
		}
		
		EnableButtons();
	}
	public static void itemPosition(GameObject obj) {
		
		itemObj = obj;
	}
	private void EnableButtons() {
		
		GameManager.Instance.buttonsBandage.SetActive(true);
		// Tag "1" is the value DragToy.OnMouseUp parses before it hides the revealed patch child.
		GameObject.Find ("patchObj").tag = "1";
		
	}
	
	private void DestroyMainObject() 
	{
	}
	


}
