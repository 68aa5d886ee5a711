/*
 * A drag tool that fades the spr sprite while the dragged object stays strictly inside the box
 * (minX,minY) to (maxX,maxY), and plays sound during the fade. When the fade completes, it stops
 * the sound, plays stars and sends actionName to targetObject, once per component. Release returns
 * the tool to its start position.
 */
using UnityEngine;
using System;
[RequireComponent(typeof(BoxCollider))]
public class DragAlphaDEC : MonoBehaviour {

		public float minX,minY,maxX,maxY;
		/// <summary>
		/// Static, so all DragAlphaDEC objects share one start position, kept apart from Drag's own
		/// setPosOnUP.
		/// </summary>
		public static Vector2 setPosOnUP;
		public string actionName;
		public tk2dSprite spr;
		public bool toolAnimation;

		public AudioSource sound;
		public ParticleSystem stars;
		public GameObject targetObject;
		/// <summary>
		/// chk latches to true after completion, so further drags neither fade nor send actionName
		/// again.
		/// </summary>
		private bool chk=false;
		private float alphaVar=0.0f;
		// Declare an event
		public event Action ActionDownEvent;
		public event Action ActionMoveEvent;
		public event Action ActionUpEvent;
		
		private Vector3 screenPoint;
		private Vector3 offset;
		
		void OnMouseDown() {
			transform.gameObject.renderer.sortingOrder = 20;
			stars.transform.renderer.sortingOrder=200;
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
			Screen.showCursor = false;
			setPosOnUP = gameObject.transform.position;
			// Check if there are any listeners
			if (this.ActionDownEvent != null)
			{
					this.ActionDownEvent();
			}
		}
		
		void OnMouseDrag() {
			
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z);
			Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			
			transform.position = cursorPosition;
			// The bounds test the dragged object's world x and y, not the cursor, and exclude the
			// edges themselves.
			if(gameObject.transform.position.x>minX)
			{
				if(gameObject.transform.position.y>minY)
				{
					if(gameObject.transform.position.x<maxX)
					{
						if(gameObject.transform.position.y<maxY)
						{
							if(!chk){
								// Each OnMouseDrag frame inside the box adds 0.005, so it takes
								// about 200 such frames for alphaVar to pass 1 and fire the
								// completion.
								if(alphaVar > 1)
								{
									chk = true;
									sound.Stop();
									stars.Play();
									alphaVar=1.0f;
									if(targetObject && !actionName.Equals(string.Empty))
									{
										targetObject.SendMessage(actionName);
									}
								}
									else
								{
									alphaVar+=0.005f;
									if(!sound.isPlaying){
										sound.Play();
									}
									// The alpha is 1 minus alphaVar, so the sprite is fully clear
									// only when the fade completes.
									spr.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,1f-alphaVar);
								}
							}
						}
					}
				}
			}
			if (this.ActionMoveEvent != null)
			{
					this.ActionMoveEvent();
			}
			
		}
		
		void OnMouseUp () {
			// On release the sorting order drops to 10, below the 20 used while the tool is held.
			transform.gameObject.renderer.sortingOrder = 10;
			Screen.showCursor = true;
			gameObject.transform.position=setPosOnUP;
			if (this.ActionUpEvent != null)
			{
					this.ActionUpEvent();
			}
		}



}
