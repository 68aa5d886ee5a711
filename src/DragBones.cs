/*
 * Lets a sprite be picked up and dragged at full scale in front of others, then snaps it back to
 * where it was picked up, at half scale, on release. OnMouseDown records the position, OnMouseDrag
 * follows the pointer, and OnMouseUp restores it; each raises its event after its own work.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragBones : MonoBehaviour {

	
	private bool isChange;
	
	/// <summary>
	/// Stored as a Vector2, so z is dropped on press and the object returns on the z = 0 plane.
	/// </summary>
	public Vector2 setPosUp;
	
	private Vector3 screenPoint;
	private Vector3 offset;
	
	#region EVENT		
	public event System.Action ActionDownEvent, ActionMoveEvent,ActionUpEvent; 
	#endregion
	
	void OnMouseDown() {
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
		Screen.showCursor = false;
		
		gameObject.transform.renderer.sortingOrder = 130;
		
		setPosUp = gameObject.transform.position;
		gameObject.GetComponent<tk2dSprite>().scale = new Vector2(1f,1f); 
		
		#region DOWN EVENT
		if (ActionDownEvent != null)
		{
			ActionDownEvent();
		}
		#endregion
	}
	
	void OnMouseDrag() {
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;

		
		#region MOVE
		if (ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
		#endregion
	}
	
	void OnMouseUp() {
		
		gameObject.transform.renderer.sortingOrder = 110;
		
		gameObject.transform.position = setPosUp;
		gameObject.GetComponent<tk2dSprite>().scale = new Vector2(0.5f,0.5f); 
		Screen.showCursor = true;
		
		#region UP EVENT
		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
		#endregion
	}
 
}
