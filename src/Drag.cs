/*
 * Lets a tool be dragged with the mouse and sends it back to where it was picked up on release.
 * OnMouseDown records the grab offset and start position, raises the sorting order, swaps in an
 * in-use sprite chosen by the GameObject's name, and sets GamePlay1.isTaskPerforming and
 * GameManager.Instance.touchDown. OnMouseDrag follows the cursor. OnMouseUp restores the resting
 * sprite and the position, and, when GamePlay1.istoolShift is set, starts postFirstToolDone to
 * rearrange the tool trays. Listeners on the down, move and up events run near the end of each
 * handler.
 */
using UnityEngine;
using System.Collections;
using System;

[RequireComponent (typeof(BoxCollider))]
public class Drag : MonoBehaviour {
		
		// Declare an event delegate
		public event Action ActionDownEvent;
		public event Action ActionMoveEvent;
		public event Action ActionUpEvent;

		/// <summary>
		/// Static, so all Drag objects share one value; each OnMouseDown overwrites it with the
		/// grabbed tool's start position.
		/// </summary>
		public static Vector2 setPosOnUP;
		public Vector2 dummLensPos;
		/// <summary>
		/// Holds the sorting order the object had before the grab; being static, it is shared by
		/// all Drag objects.
		/// </summary>
		public static int z;

		private int counter=0;
		/// <summary>
		/// screenPoint is never assigned here, so ScreenToWorldPoint always gets a depth of 0; the
		/// offset cancels this, so the tool keeps its own z.
		/// </summary>
		private Vector3 screenPoint;
		private Vector3 offset;
		private bool once=false;

		void OnMouseDown() {
			// Check if there are any listeners
			
			GamePlay1.isTaskPerforming=true;
			// Example: tool at (2,1) and cursor at world (1.5,1) give an offset of (0.5,0), so the
			// tool stays 0.5 right of the cursor instead of jumping its centre onto it.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
			Screen.showCursor = false;
			setPosOnUP = gameObject.transform.position;
			z = transform.gameObject.renderer.sortingOrder;
			// Sorting order 20 draws the tool above the scene while it is held.
			transform.gameObject.renderer.sortingOrder=20;
					// GameObject.Find returns null when no active object has that name, so
					// spraySound and st must be active or this line throws; the spray sound only
					// starts if it is not already playing.
					if (gameObject.transform.name == "sterlizer") { 

							if(!GameObject.Find ("spraySound").GetComponent<AudioSource>().isPlaying)
								GameObject.Find ("spraySound").GetComponent<AudioSource>().Play();
							GameObject.Find ("st").particleSystem.Play ();
							gameObject.GetComponent<tk2dSprite> ().SetSprite (gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("tool"));
							
					}
					// Each tool name maps to its own sprite in the same collection; the name
					// comparison is exact and case-sensitive.
					if (gameObject.transform.name == "twizer") {
							gameObject.GetComponent<tk2dSprite> ().SetSprite (gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("large-tools_0003_5"));
							
					}
					if (gameObject.transform.name == "dryblood") {
							gameObject.GetComponent<tk2dSprite> ().SetSprite (gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("large-tools_0006_2"));
							
					}
					if (gameObject.transform.name == "pimplePin") {
							gameObject.GetComponent<tk2dSprite> ().SetSprite (gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("large-tools_0002_4"));
							
					}
					if (gameObject.transform.name == "stitch") {
							gameObject.GetComponent<tk2dSprite> ().SetSprite (gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("large-tools_0007_8"));
							
					}
					if (this.ActionDownEvent != null)
					{
							this.ActionDownEvent();
					}
		// touchDown is set after listeners have run, so an ActionDownEvent handler still sees its
		// previous value.
		GameManager.Instance.touchDown=true;					
		}
		
		void OnMouseDrag() {
			
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z);
			Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			
			// The new position is applied before ActionMoveEvent fires, so move listeners read the
			// updated position.
			transform.position = cursorPosition;
			if (this.ActionMoveEvent != null)
			{
					this.ActionMoveEvent();
			}
			
		}
		
		void OnMouseUp () {
		counter=0;
		// On release the order is set to a fixed 13, whatever it was before the grab.
		transform.gameObject.renderer.sortingOrder = 13;
		GameManager.Instance.touchDown=false;
					if (gameObject.transform.name == "sterlizer") { 
							GamePlay1.isTaskPerforming=false;
							if(GameObject.Find ("spraySound").GetComponent<AudioSource>().isPlaying)
								GameObject.Find ("spraySound").GetComponent<AudioSource>().Stop();
						GameObject.Find ("st").particleSystem.Stop ();
							gameObject.GetComponent<tk2dSprite> ().SetSprite (gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bare-tool_0005_Group-4"));
							
					}
			// Only the listed tool names clear isTaskPerforming in OnMouseUp, and twizer clears it
			// only while GamePlay1.isChange is false.
			if (gameObject.transform.name == "twizer" && !GamePlay1.isChange) { 
							GamePlay1.isTaskPerforming=false;
							gameObject.GetComponent<tk2dSprite> ().SetSprite (gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bare-tool_0003_Hue_Saturation-6"));
							
					}
					if (gameObject.transform.name == "dryblood") { 
							GamePlay1.isTaskPerforming=false;
							gameObject.GetComponent<tk2dSprite> ().SetSprite (gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bare-tool_0004_Group-1"));

					}
					if (gameObject.transform.name == "pimplePin") { 
							GamePlay1.isTaskPerforming=false;
							gameObject.GetComponent<tk2dSprite> ().SetSprite (gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bare-tool_0006_Group-5"));

					}
					if (gameObject.transform.name == "stitch") { 
							GamePlay1.isTaskPerforming=false;
							gameObject.GetComponent<tk2dSprite> ().SetSprite (gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bare-tool_0002_Group-6"));
							
					}
				
		// Because setPosOnUP is static, this returns the tool to the start position recorded by
		// the most recent OnMouseDown of any Drag.
		gameObject.transform.position=setPosOnUP;
		if(GamePlay1.istoolShift){
			// Started through this component, so the sequence stops if this object is disabled or
			// destroyed before it finishes.
			StartCoroutine(postFirstToolDone());
		}
				Screen.showCursor = true;
		if (this.ActionUpEvent != null)
		{
				this.ActionUpEvent();
		}
		}

	/// <summary>
	/// Timeline after release: xray, sterlizer, twizer and cottonBud trays slide to toolBox at 1.0,
	/// 1.1, 1.2 and 1.3 s. dryBlood, pimplePin, cotton and stitch trays spring to tp1 to tp4 at 1.4
	/// to 1.7 s, with durations growing from 0.6 to 0.9 s.
	/// </summary>
	public static IEnumerator postFirstToolDone(){
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find ("xrayTb"),iTween.Hash("position",GameObject.Find ("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find ("sterlizerTb"),iTween.Hash("position",GameObject.Find ("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find ("twizerTb"),iTween.Hash("position",GameObject.Find ("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find ("cottonBudTb"),iTween.Hash("position",GameObject.Find ("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.linear));


		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find ("dryBloodTb"),iTween.Hash("position",GameObject.Find ("tp1").transform.position,"time",0.6f,"easeType",iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find ("pimplePinTb"),iTween.Hash("position",GameObject.Find ("tp2").transform.position,"time",0.7f,"easeType",iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find ("cottonTb"),iTween.Hash("position",GameObject.Find ("tp3").transform.position,"time",0.8f,"easeType",iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find ("stitchTb"),iTween.Hash("position",GameObject.Find ("tp4").transform.position,"time",0.9f,"easeType",iTween.EaseType.easeOutElastic));
		// The stitch tray starts at 1.7 s and lasts 0.9 s, so this wait ends at 2.6 s, just as
		// that last move completes, before the colliders come back on.
		yield return new WaitForSeconds(0.9f);
		// The collider is enabled only if the tool still has its drag component; cotton checks
		// DragAlphaDECMultiHalf instead of Drag.
		if(GameObject.Find ("stitch").GetComponent<Drag>()!=null)
			GameObject.Find ("stitch").GetComponent<BoxCollider>().enabled=true;
		if(GameObject.Find ("dryblood").GetComponent<Drag>()!=null)
			GameObject.Find ("dryblood").GetComponent<BoxCollider>().enabled=true;
		if(GameObject.Find ("pimplePin").GetComponent<Drag>()!=null)
			GameObject.Find ("pimplePin").GetComponent<BoxCollider>().enabled=true;
		if(GameObject.Find ("cotton").GetComponent<DragAlphaDECMultiHalf>()!=null)
			GameObject.Find ("cotton").GetComponent<BoxCollider>().enabled=true;
	}
}
