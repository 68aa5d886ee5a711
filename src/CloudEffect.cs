/*
 * Moves a sprite back and forth between two points. Each leg is a linear iTween move lasting time
 * seconds. reposition then snaps the sprite to the leg's end, flips it horizontally, swaps the
 * endpoints and starts the next leg.
 */
using UnityEngine;
using System.Collections;

public class CloudEffect : MonoBehaviour {

	public float initialx = -1.446528f;
	public float initialy = -1.844444f;
	public float finalx =3.559897f;
	public float finaly =3.336352f;
	
	public float time = 2.5f;
	
	bool twist=false;
	float newPosx;
	float newPosy;
	


	void Start () {
			moveLeft();
	}

	void moveLeft(){
		StartCoroutine(reposition());
		iTween.MoveTo(gameObject,iTween.Hash("x",finalx,"y",finaly,"time",time,"easeType",iTween.EaseType.linear));
	}
	IEnumerator reposition()
	{
		yield return new WaitForSeconds(time);


		// twist alternates between legs, and newPosx/newPosy hold the far endpoint while
		// finalx/finaly are overwritten; assigning a Vector2 to position sets z to 0.
		if(!twist) {
			twist=true;
			newPosx=finalx;
			newPosy=finaly;
			finalx=initialx;
			finaly=initialy;
			gameObject.transform.position=new Vector2(newPosx,newPosy);
			gameObject.GetComponent<tk2dSprite>().FlipX=!gameObject.GetComponent<tk2dSprite>().FlipX;
		}
		else
		{
			twist=false;
			initialx=finalx;
			initialy=finaly;
			finalx=newPosx;
			finaly=newPosy;
			gameObject.GetComponent<tk2dSprite>().FlipX=!gameObject.GetComponent<tk2dSprite>().FlipX;
			gameObject.transform.position=new Vector2(initialx,initialy);
		}
	moveLeft();
	}

	void Update () {
	
	}
}
