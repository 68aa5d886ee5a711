/*
 * Sets up the toe-selection screen. When moldSelected is 2, Start swaps the five toe sprites for
 * alternate drawings, then starts loadFingers, which slides the toes into place one after another.
 * On Android the back key always loads scene 2. A toe button stores its index in
 * GameManager.selectedFun and then loads the scene three numbers above that index.
 */
using UnityEngine;
using System.Collections;

public class ToeSelection : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(GameManager.Instance.moldSelected==2)		//if selected second level, set the toes with monster drawing
		{
			// The sprite names are used exactly as written, including the space after the
			// underscore, and must match entries in each toe's collection.
			GameObject.Find("toe1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("toe1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("screen_2_img_ pink character1"));
			GameObject.Find("toe2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("toe2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("screen_2_img_ pink character2"));
			GameObject.Find("toe3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("toe3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("screen_2_img_ pink character3"));
			GameObject.Find("toe4").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("toe4").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("screen_2_img_ pink character4"));
			GameObject.Find("toe5").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("toe5").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("screen_2_img_ pink character5"));
		}
		StartCoroutine (loadFingers ());
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				// Back always goes to scene 2, whatever screen came before.
				Application.LoadLevel(2);
			}
		}
	}

	IEnumerator loadFingers()
	{

		// The starts are staggered: toe1 moves at 0.5 s and each next toe 0.1 s later, so toe5
		// starts at 0.9 s, and each move lasts 0.5 s.
		yield return new WaitForSeconds(0.5f);
		
		iTween.MoveTo(GameObject.Find("toe1"),iTween.Hash("y",-1.149495f,"time",0.5f,"easeType",iTween.EaseType.easeInBack));
		
		yield return new WaitForSeconds(0.1f);
		
		iTween.MoveTo(GameObject.Find("toe2"),iTween.Hash("y",-1.149495f,"time",0.5f,"easeType",iTween.EaseType.easeInBack));
		
		yield return new WaitForSeconds(0.1f);
		
		iTween.MoveTo(GameObject.Find("toe3"),iTween.Hash("y",-1.149495f,"time",0.5f,"easeType",iTween.EaseType.easeInBack));		
		
		yield return new WaitForSeconds(0.1f);
		
		// toe4 and toe5 go to y = 1.062233, while toes 1 to 3 go to -1.149495.
		iTween.MoveTo(GameObject.Find("toe4"),iTween.Hash("y",1.062233f,"time",0.5f,"easeType",iTween.EaseType.easeInBack));

		yield return new WaitForSeconds(0.1f);
		
		iTween.MoveTo(GameObject.Find("toe5"),iTween.Hash("y",1.062233f,"time",0.5f,"easeType",iTween.EaseType.easeInBack));
	}

	void btnEvents(int i)
	{
		GameManager.Instance.selectedFun=i;
		// selectedFun is stored before the load, and the scene index is offset by 3, so i = 2
		// loads scene 5.
		Application.LoadLevel(3+i);
	}
}
