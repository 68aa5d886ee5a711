/*
 * Fades in a tk2dSprite while this object is dragged inside a fixed world rectangle, then plays an
 * effect and sends a message. OnMouseDown stores the offset between the object and the pointer's
 * world point and hides the cursor. OnMouseDrag moves the object and advances the fade, and
 * OnMouseUp shows the cursor again; each raises its matching event last.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragAlphaIN : MonoBehaviour {

	public float minX,minY,maxX,maxY;

	public string actionName;
	public tk2dSprite spr;
	#region Effect
	public AudioSource sound;
	public ParticleSystem stars; 
	#endregion
	public GameObject targetObject;
	private bool chk;
	 float alphaVar = 0;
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
		transform.position = curPosition;

		// Both bounds are exclusive, so a position exactly on minX or maxY does not advance the
		// fade.
		if(gameObject.transform.position.x >	minX && gameObject.transform.position.y > minY){
			if(gameObject.transform.position.x <	maxX && gameObject.transform.position.y < maxY){

				if (chk == false) {

					if (alphaVar >1) {
						chk = true;
						sound.Stop();
						stars.Play();
						alphaVar = 1;
						if(targetObject && !actionName.Equals(string.Empty)){
							targetObject.SendMessage(actionName);
						}
					} else {
						// At 0.005 per in-range drag callback, alpha passes 1 after roughly 200 of
						// them, and the next one completes; nothing here clears chk, so completion
						// happens at most once.
						alphaVar = alphaVar + 0.005f;
						if(!sound.isPlaying)
				       		sound.Play();

						spr.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,0+alphaVar);
						
					}
					
				}
			}
		}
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
