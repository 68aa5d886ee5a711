/*
 * Makes a tool sprite draggable by touch or mouse, and snaps it back to where the press began when
 * it is released. OnMouseDown stores the start position in a static field shared by every instance
 * and fires ActionDownEvent. It then scales or re-layers the sprite according to which numbered
 * name family it belongs to. OnMouseDrag follows the pointer and fires ActionMoveEvent, and
 * OnMouseUp restores the position, fires ActionUpEvent and undoes the press-time changes. Each
 * family is matched by looking up names 1 to 8 with GameObject.Find, so only active objects are
 * compared and missing numbers are skipped.
 */
using UnityEngine;
using System;



[RequireComponent(typeof(BoxCollider))]
public class DragToy : MonoBehaviour {

	/// <summary>
	/// The three events fire in press, drag and release order, and each is checked for null, so a
	/// toy with no subscribers still drags.
	/// </summary>
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	
	/// <summary>
	/// Static, so it holds the start position of the most recent press across all DragToy
	/// instances; OnMouseUp of whichever toy is released puts it there.
	/// </summary>
	public static Vector2 setPosOnUP;
	
	
	private Vector3 screenPoint;
	/// <summary>
	/// Difference between the object's position and the pointer's world position at press time, so
	/// the object keeps its grab point instead of jumping its centre under the finger.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// The children a red toy detaches on press, put back under it on release.
	/// </summary>
	private Transform[] detached;
	
	
	void OnMouseDown()
	{	
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
			Screen.showCursor = false;
			setPosOnUP = gameObject.transform.position;
		
			
		if (ActionDownEvent != null)
			{ ActionDownEvent();}
		
		
		
		// Both animated tools are held on their first frame while dragged and start playing again
		// in OnMouseUp.
		if (transform.name == "toyMagnifyngGlass") {
            this.gameObject.GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
		if (transform.name == "toyNeedle") {
            this.gameObject.GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
		
		
				// Pressing bbtoyN shows the matching toyN at a quarter opacity as a hint;
				// OnMouseUp hides it again with alpha zero.
				for ( int i = 0 ;i < 8;i++ ) {
							GameObject toy = GameObject.Find ("bbtoy" + (i + 1));
									if (null != toy && transform.name == toy.transform.name) {
											GameObject.Find ("toy" + (i + 1)).GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.25f);
											transform.gameObject.renderer.sortingOrder = 5;
									}
		}
		
		for ( int i = 0 ;i < 8;i++ ) {
							GameObject toy = GameObject.Find ("toy" + (i + 1));
									if (null != toy && transform.name == toy.transform.name) {
											transform.localScale = new Vector2 (0.5f, 0.5f);
											transform.gameObject.renderer.sortingOrder = 20;
											// toy2 (i is 1) has two children to lift above the
											// parent's order 20; every other toy has one, and
											// GetChild throws if that child is missing.
											if (i == 1) {
													transform.GetChild (0).renderer.sortingOrder = 21;
													transform.GetChild (1).renderer.sortingOrder = 21;
											} else {
													transform.GetChild (0).renderer.sortingOrder = 21;
											}
									}
		}
		
		
		for ( int i = 0 ;i < 8;i++ ) {
							GameObject toy = GameObject.Find ("mtoy" + (i + 1));
									if (null != toy && transform.name == toy.transform.name) {
											transform.localScale = new Vector2 (1.3f, 1.3f);
											transform.gameObject.renderer.sortingOrder = 20;
									}
		}
		
		for ( int i = 0 ;i < 8;i++ ) {
							GameObject toy = GameObject.Find ("btoy" + (i + 1));
									if (null != toy && transform.name == toy.transform.name) {
											transform.localScale = new Vector2 (0.8f, 0.8f);
											transform.gameObject.renderer.sortingOrder = 20;
											if (i == 1) {
													transform.GetChild (0).renderer.sortingOrder = 21;
													transform.GetChild (1).renderer.sortingOrder = 21;
											} else {
													transform.GetChild (0).renderer.sortingOrder = 21;
											}
									}
		}
		
		for ( int i = 0 ;i < 8;i++ ) {
							GameObject toy = GameObject.Find ("btoyy" + (i + 1));
									if (null != toy && transform.name == toy.transform.name) {
											// Pressing btoyyN makes the first child sprite of
											// rToyN opaque; OnMouseUp hides it again only when
											// this object's tag is "1".
											GameObject.Find ("rToy" + (i + 1)).transform.GetChild (0).GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
									}
		}
		
		for ( int i = 0 ;i < 8;i++ ) {
							GameObject toy = GameObject.Find ("rToy" + (i + 1));
									if (null != toy && transform.name == toy.transform.name) {
											// Stops any running tween on the object, then detaches
											// its children so they stay where they are while the
											// body is dragged; OnMouseUp puts them back.
											iTween.Stop (gameObject);
											detached = new Transform[transform.childCount];
											for (int c = 0; c < detached.Length; c++) detached[c] = transform.GetChild (c);
											transform.DetachChildren ();
											transform.renderer.sortingOrder = 23;
											transform.localScale = new Vector2 (0.7f, 0.7f);
									}
		}
	}
	
	
	
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition    = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		// position the object according to my customization
		transform.position = curPosition;
		
		// fire my event
		if (ActionMoveEvent != null)
			ActionMoveEvent();
	}
	
	void OnMouseUp () {
		
		// The snap back happens before ActionUpEvent fires, so listeners see the original
		// position, not the drop point.
		gameObject.transform.position = setPosOnUP;
			for ( int i = 0 ;i < 8;i++ ) {
							GameObject toy = GameObject.Find ("bbtoy" + (i + 1));
									if (null != toy && transform.name == toy.transform.name) {
											GameObject.Find ("toy" + (i + 1)).GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
									}
		}
		
		Screen.showCursor = true;
		
		if (ActionUpEvent != null)
			ActionUpEvent();
		
		if (transform.name == "toyMagnifyngGlass") {
            this.gameObject.GetComponent<tk2dSpriteAnimator>().Play();
        }
		
		if (transform.name == "toyNeedle") {
            this.gameObject.GetComponent<tk2dSpriteAnimator>().Play();
        }
		
		for ( int i = 0 ;i < 8;i++ ) {
							GameObject toy = GameObject.Find ("btoyy" + (i + 1));
									if (null != toy && transform.name == toy.transform.name) {
											// int.Parse throws on a non-numeric tag such as
											// Untagged, so the object must carry a number as its
											// tag.
											if (int.Parse (gameObject.tag) == 1) {
													GameObject.Find ("rToy" + (i + 1)).transform.GetChild (0).GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
											}
											transform.gameObject.renderer.sortingOrder = 5;
									}
		}
		
		for ( int i = 0 ;i < 8;i++ ) {
							GameObject toy = GameObject.Find ("rToy" + (i + 1));
									if (null != toy && transform.name == toy.transform.name) {
											// rToy returns to normal scale and the lowest order,
											// 1, below the 10 used by the other families.
											transform.localScale = new Vector2 (1f, 1f);
											transform.renderer.sortingOrder = 1;
											foreach (Transform child in detached) child.parent = transform;
									}
		}
		
		for ( int i = 0 ;i < 8;i++ ) {
							GameObject toy = GameObject.Find ("toy" + (i + 1));
									if (null != toy && transform.name.Equals (toy.transform.name)) {
											transform.localScale = new Vector2 (1f, 1f);
											transform.renderer.sortingOrder = 10;
											if (i == 1) {
													transform.GetChild (0).renderer.sortingOrder = 11;
													transform.GetChild (1).renderer.sortingOrder = 11;
											} else {
													transform.GetChild (0).renderer.sortingOrder = 11;
											}
									}
		}
		
		for ( int i = 0 ;i < 8;i++ ) {
							GameObject toy = GameObject.Find ("mtoy" + (i + 1));
									if (null != toy && transform.name.Equals (toy.transform.name)) {
											transform.localScale = new Vector2 (1f, 1f);
											transform.renderer.sortingOrder = 10;
									}
		}
		
		for ( int i = 0 ;i < 8;i++ ) {
							GameObject toy = GameObject.Find ("btoy" + (i + 1));
									if (null != toy && transform.name.Equals (toy.transform.name)) {
											transform.localScale = new Vector2 (1f, 1f);
											transform.renderer.sortingOrder = 10;
											if (i == 1) {
													transform.GetChild (0).renderer.sortingOrder = 11;
													transform.GetChild (1).renderer.sortingOrder = 11;
											} else {
													transform.GetChild (0).renderer.sortingOrder = 11;
											}
									}
		}
	}
}
