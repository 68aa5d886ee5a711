/*
 * Lets an object be dragged freely inside a fixed world rectangle, hiding the cursor while it is
 * held and raising down, move and up events.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragShake : MonoBehaviour {

	
	private bool isChange;

	public static Vector2 setPosOnUpMeat;
	public static Vector2 setPosOnUpPoop;
	public static Vector2 setPosOnUpOnion;
	public static Vector2 setPosOnUpBread;
	public static Vector2 setPosOnUpShoe;
	public static Vector2 setPosOnUpCheese;
	
	private Vector3 screenPoint;
	private Vector3 offset;
	
	#region UP MD
	public event System.Action ActionDownEvent, ActionMoveEvent,ActionUpEvent; 
	#endregion
	
	void OnMouseDown() {
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
		Screen.showCursor = false;
		#region U MD
		if (ActionDownEvent != null) {
			ActionDownEvent ();
		}
		#endregion
	}

	void OnMouseDrag() {
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		// The move is applied only when the new point is strictly inside the rectangle. Outside
		// it, the object stays at its last accepted position instead of sliding along the edge,
		// while ActionMoveEvent still fires.
		if(curPosition.x < 1.926316 && curPosition.x > -2.001303 && curPosition.y > -3.518781 && curPosition.y < 3.447724 )
		transform.position = curPosition;

		#region U MD
		if (ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
		#endregion
	}

	void OnMouseUp() {
		
		Screen.showCursor = true;
		
		#region U MD
		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
		#endregion
	}
 
}
