/*
 * Moves a knife only downward under the pointer, dragging an object named mask down by the same
 * amount, and returns the knife on release. OnMouseDown saves the start point in a static field,
 * nudges mask down by 0.2 and sets GameManager.Instance.touchDown. OnMouseUp restores the knife
 * and clears touchDown but leaves mask where it ended.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragKnife : MonoBehaviour {
	
 	/// <summary>
 	/// Static, so every DragKnife shares one saved position, and the latest press overwrites it.
 	/// </summary>
 	public static Vector2 setPosOnUP;
	 private Vector3 screenPoint;
	private Vector3 offset;
	
   
	#region UP MD
	public event System.Action ActionDownEvent, ActionMoveEvent,ActionUpEvent; 
	#endregion
	
	void OnMouseDown() {
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -5));
		
		Screen.showCursor = false;
		
		setPosOnUP = gameObject.transform.position;
		gameObject.transform.renderer.sortingOrder =10;
		gameObject.transform.GetChild(0).transform.renderer.sortingOrder =11;
		GameObject.Find("mask").transform.position = new Vector3(GameObject.Find("mask").transform.position.x,GameObject.Find("mask").transform.position.y -0.2f);
		
		
		#region MD
		if (ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	   #endregion
		
		GameManager.Instance.touchDown = true;
		
	}

	void OnMouseDrag() {
		
	Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -5);
	Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
			
		// Only downward pointer movement counts. With the knife at y = 1 and the pointer mapping
		// to 0.7, mask drops by 0.3 and the knife moves to 0.7, with x unchanged and z set to 15.
		if(curPosition.y< transform.position.y){
		
		GameObject.Find("mask").transform.position = new Vector2(GameObject.Find("mask").transform.position.x,GameObject.Find("mask").transform.position.y -(transform.position.y-curPosition.y));
		 
		transform.position = new Vector3(transform.position.x,curPosition.y,15);
			
		}
			#region MOVE
		  if (ActionMoveEvent != null)
		  {
			ActionMoveEvent();
		  }
		#endregion
	}

	void OnMouseUp() {
	
		gameObject.transform.position = setPosOnUP;
		gameObject.transform.renderer.sortingOrder =10;
			GameManager.Instance.touchDown = false;
	     Screen.showCursor = true;
		
		#region U MD
		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
		#endregion
	}
 
}
