/*
 * Lets the player drag a tool sprite with the mouse. While a probe sprite carried with the tool
 * sits inside any of up to fifteen target sprites, that target fades a step on each drag frame
 * until its accumulated fade passes totalDecrease. OnMouseDown records the grab offset and start
 * position and raises ActionDownEvent. OnMouseDrag moves the tool, runs the per-target fade, sound
 * and particle logic, and raises ActionMoveEvent. OnMouseUp snaps the tool back, stops the effects
 * and raises ActionUpEvent. All targets share one sound, one fade particle field and the
 * isStartParticle flag, so one fade effect runs at a time; finished targets notify targetObject
 * through SendMessage, and some GameObject names switch sprites, particles or follow-up
 * animations.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, so this box
/// collider is what makes the tool draggable; postFirstToolDone enables such colliders to unlock
/// tools.
/// </summary>
[RequireComponent(typeof(BoxCollider))] 
public class DragAlphaDECMultiHalf : MonoBehaviour {
	
	/// <summary>
	/// Probe sprite whose world position is tested against each target's rectangle on every drag
	/// frame; it must be assigned whenever any target slot is set.
	/// </summary>
	public tk2dSprite rectSpr;
	public string actionName;
	/// <summary>
	/// Overwritten with the tool's position on every press and restored on release, so an inspector
	/// value matters only until the first press.
	/// </summary>
	public Vector2 setPosOnUP;
	/// <summary>
	/// Target slots; an unassigned slot is skipped entirely. Slots 1 to 9 write "1" or "2" into the
	/// target's tag, and their exit tests run int.Parse on that tag every frame the probe is
	/// outside, so those targets must start with a numeric tag or the parse throws.
	/// </summary>
	public tk2dSprite spr1, spr2, spr3, spr4, spr5, spr6, spr7, spr8, spr9, spr10, spr11, spr12, spr13, spr14, spr15;
	public bool toolAnimation;
	/// <summary>
	/// Started on each fading frame when not already playing, and stopped when a target completes
	/// and on release.
	/// </summary>
	public AudioSource sound;
	/// <summary>
	/// stars and stars2 play once when a target in slots 1 to 9 completes; slots 10 to 15 complete
	/// without them.
	/// </summary>
	public ParticleSystem stars;
	public ParticleSystem stars2;
	/// <summary>
	/// Particle effect shown while a target fades. For toyBrush, mopeTool and duster the field is
	/// replaced at run time by a system found by name, and that replacement persists for later
	/// slots, later drags and OnMouseUp.
	/// </summary>
	public ParticleSystem starsOnAlphaDecrease;
	/// <summary>
	/// Receiver of the actionName message; with sendObj set, the completed target sprite is passed
	/// as the message argument.
	/// </summary>
	public GameObject targetObject;
	/// <summary>
	/// Played for the pimplePin tool when it touches a target.
	/// </summary>
	public AudioSource redspots;
	public bool sendObj;
	
	/// <summary>
	/// Per-slot completion flags; once set, that slot's hit test always fails for the rest of this
	/// component's life, so its fade and message happen at most once. Nothing in this class clears
	/// them.
	/// </summary>
	private bool chk1, chk2, chk3, chk4, chk5, chk6, chk7, chk8, chk9, chk10, chk11, chk12, chk13, chk14, chk15;
	/// <summary>
	/// Per-slot accumulated fade; the target's alpha is 1 minus this value, and it is clamped to
	/// totalDecrease on completion.
	/// </summary>
	private float alphaVar1, alphaVar2, alphaVar3, alphaVar4, alphaVar5, alphaVar6, alphaVar7, alphaVar8, alphaVar9, alphaVar10, alphaVar11, alphaVar12, alphaVar13, alphaVar14, alphaVar15;
	/// <summary>
	/// True once the fade particles have been started for the current contact; shared by all slots
	/// and cleared on completion, when a slot 1 to 9 exit test fires, and on release.
	/// </summary>
	private bool isStartParticle;
	private float statusBarVar;
	
	/// <summary>
	/// Only its z component is used, as the depth handed to ScreenToWorldPoint on press and drag.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// Difference between the tool's position and the pointer's world position at press time, added
	/// back while dragging so the tool keeps the point where it was grabbed instead of jumping its
	/// pivot onto the pointer.
	/// </summary>
	private Vector3 offset;
	
	/// <summary>
	/// Raised at the end of press, drag and release handling respectively, after this component's
	/// own work for that event.
	/// </summary>
	public event System.Action ActionDownEvent;     
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
    /// <summary>
    /// Fade added per drag frame while the probe is inside an unfinished target. With 0.01 and
    /// totalDecrease 1.0, alpha goes 0.99, 0.98 and so on, and completion comes about the 101st
    /// qualifying frame, the first one after the sum exceeds 1.0.
    /// </summary>
    public float   decreasingVal         = 0.01f;
	/// <summary>
	/// Fade a target must exceed to complete; the last alpha written is about 1 minus this, so 0.5
	/// with a step of 0.01 leaves a target about half transparent after roughly fifty fading
	/// frames.
	/// </summary>
	public float   totalDecrease         = 1.0f;
	
	
	void OnMouseDown() {
		
		// Shared flag raised for the duration of the drag and cleared near the end of OnMouseUp.
		GamePlay1.isTaskPerforming = true;
		// Lifts the tool above the scene while held; OnMouseUp puts it back to 10. Completion
		// stars go to 200, above the tool, while the fade particles at 20 draw under it.
		gameObject.transform.renderer.sortingOrder = 30;
		if(stars != null)
		{
			stars.transform.renderer.sortingOrder = 200;	
		}
		
		if(stars2 != null)
		{
			stars2.transform.renderer.sortingOrder = 200;	
		}
		
		if(starsOnAlphaDecrease != null)
		{
			starsOnAlphaDecrease.transform.renderer.sortingOrder = 20;	
		}
        
		// Uses the same screenPoint.z depth that OnMouseDrag uses, so adding this offset back
		// reproduces the press position exactly when the pointer hasn't moved.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x , Input.mousePosition.y, screenPoint.z));
		
		// Hides the system cursor while the tool stands in for it; it is shown again at the end of
		// OnMouseUp.
		Screen.showCursor = false;
		// Start position to which OnMouseUp snaps the tool back, so each drag ends where it began.
		setPosOnUP = gameObject.transform.position;
		
		// The cotton bud shows a different sprite from its own collection while held, and
		// OnMouseUp swaps it back.
		if(gameObject.transform.name == "cottonBud")
		{
			gameObject.GetComponent<tk2dSprite>().SetSprite(gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("large-tools_0005_7"));	
		}
		if(gameObject.transform.name == "healer")
		{
			// For the healer, a blood particle effect and a spray sound run for the whole press;
			// OnMouseUp stops both. GameObject.Find only sees active objects, so both named
			// objects must be active.
			GameObject.Find("bloodParticles").particleSystem.Play();
			if(!GameObject.Find("spraySound").GetComponent<AudioSource>().isPlaying)
				GameObject.Find("spraySound").GetComponent<AudioSource>().Play();
		}
		
		// Shared press flag, cleared again in OnMouseUp.
		GameManager.Instance.touchDown = true;
		if(ActionDownEvent != null)
            ActionDownEvent();

	}
    
	/// <summary>
	/// Runs every frame the mouse stays held after a press on this collider. It first moves the
	/// tool, then for each assigned slot runs an enter test that fades or completes the target and,
	/// in slots 1 to 9, an exit test that stops the fade particles once the probe leaves a target
	/// that was mid-fade.
	/// </summary>
	void OnMouseDrag() {
	
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x , Input.mousePosition.y, screenPoint.z);
		// Same depth as in OnMouseDown, plus the grab offset.
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // The cube follows the pointer only once the object named glass has tag 3, and the tissue
        // paper only once the cube does; int.Parse throws if that tag isn't numeric. Until then
        // the tool stays put, but the slot logic below still runs against the probe's current
        // position.
        if(gameObject.transform.name == "cube")
		{
			if(int.Parse(GameObject.Find("glass").tag) == 3)
			{
				transform.position = curPosition;
			}
		}else if(gameObject.transform.name == "tissuePaper")
		{
			if(int.Parse(GameObject.Find("cube").tag) == 3)
			{
				transform.position = curPosition;
			}
		}else
		{
			// Every other tool follows the pointer freely.
			transform.position = curPosition;	
		}
		// Slot 1. The hit region is the target's position plus half of its bounds' min and max.
		// Example: a target at (2, 0) with bounds min (-1, -1) and max (1, 1) gives x strictly
		// between 1.5 and 2.5 and y strictly between -0.5 and 0.5; a probe exactly on the edge
		// counts as outside.
		if(spr1 != null){
		
			if(rectSpr.transform.position.x > spr1.transform.position.x + (spr1.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr1.transform.position.y + (spr1.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr1.transform.position.x + (spr1.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr1.transform.position.y + (spr1.GetBounds().max.y/2)
		        &&
				!chk1 
			){
				
				// Completion branch, taken on the first frame inside after alphaVar1 has exceeded
				// totalDecrease; the frame that crossed the threshold only faded.
				if(alphaVar1 > totalDecrease){
					// Set before the message is sent, so this slot can never complete or notify
					// again.
					chk1 = true;
					if(sound != null){
						sound.Stop();
					}
					if(stars != null){
						stars.Play();
					}
					if(stars2 != null){
						stars2.Play();
					}
					
					// Cleared with the Stop below so the next target's first fading frame starts
					// the particles again.
					isStartParticle = false;
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
					}
					// "1" marks the target as idle, which keeps its exit test from stopping
					// particles on its behalf.
					spr1.tag = "1";
					// Clamps the overshoot so the stored fade equals the threshold exactly.
					alphaVar1 = totalDecrease;
					// Unity's object-to-bool test is false for an unassigned or destroyed
					// targetObject, and an empty actionName also skips the message.
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr1);	
						}
					}
				}else {
					// "2" marks the target as being faded; the exit test below relies on it to
					// know the running particles belong to a contact with this target.
					spr1.tag = "2";
					alphaVar1 = alphaVar1 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					// The particles are started once per contact, gated by isStartParticle, so
					// they aren't restarted every frame.
					if(starsOnAlphaDecrease != null){
						
						if(!isStartParticle)
						{
							// For the named tools the shared field is replaced by a system found
							// by name, chosen per tool and slot; the find happens only on the
							// first fading frame of a contact.
							if(gameObject.transform.name == "toyBrush")
								starsOnAlphaDecrease = GameObject.Find("blue").particleSystem;
							if(gameObject.transform.name == "mopeTool")
								starsOnAlphaDecrease = GameObject.Find("red").particleSystem;
							if(gameObject.transform.name == "duster")
								starsOnAlphaDecrease = GameObject.Find("blue").particleSystem;
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
					if(starsOnAlphaDecrease != null)
					{
						// Slot 1 and slots 10 to 15 move the particles onto the probe each fading
						// frame; slots 2 to 9 leave them where they were.
						starsOnAlphaDecrease.transform.position = rectSpr.transform.position;	
					}
					
					// Alpha is 1 minus the accumulated fade, e.g. a fade of 0.35 gives alpha 0.65;
					// RGB stays white.
					spr1.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar1);
					
					// duster and mopeTool also fade a companion sprite named after the target with
					// "Ind" appended; it must exist and be active for GameObject.Find to locate
					// it.
					if(gameObject.transform.name == "duster" || gameObject.transform.name == "mopeTool")
					{
						GameObject.Find(spr1.transform.name+"Ind").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar1);	
					}
                   
					// For pimplePin a single frame of contact finishes the slot: it plays
					// redspots, sets chk1 and sends the message after just one fade step, without
					// stars or the completion branch.
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
						chk1 = true;
						if(targetObject && !actionName.Equals(string.Empty))
						{
							if(!sendObj)
							{
								targetObject.SendMessage(actionName);	
							}else
							{
								targetObject.SendMessage(actionName, spr1);	
							}
						}
					}
				}
			}
		}
		
		// Exit test for slot 1, the exact complement of the hit region, run every drag frame. If
		// the probe is outside while this target is marked "2" and the particles run, the target
		// returns to "1" and the particles stop. isStartParticle only becomes true right after a
		// fade system has been played, so Stop has a system to act on.
		if(spr1 != null){
			if(rectSpr.transform.position.x <= spr1.transform.position.x + (spr1.GetBounds().min.x/2) 
			    ||
		    	rectSpr.transform.position.y <= spr1.transform.position.y+ (spr1.GetBounds().min.y/2)
		        ||
		       	rectSpr.transform.position.x >= spr1.transform.position.x + (spr1.GetBounds().max.x/2) 
			    ||
		    	rectSpr.transform.position.y >= spr1.transform.position.y + (spr1.GetBounds().max.y/2)
		       ) {
				
				if(int.Parse(spr1.tag) == 2
				   &&
				   isStartParticle)
				{
				
					spr1.tag = "1";
					isStartParticle = false;
					starsOnAlphaDecrease.Stop();	
					
				}
			}
		}
	
		
		
		
		// Slot 2 repeats slot 1's logic; it differs in the particle systems chosen for the named
		// tools and in not moving the particles onto the probe.
		if(spr2 != null){
		
			if(rectSpr.transform.position.x > spr2.transform.position.x + (spr2.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr2.transform.position.y + (spr2.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr2.transform.position.x + (spr2.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr2.transform.position.y + (spr2.GetBounds().max.y/2)
		        &&
				!chk2 
			){
				
				if(alphaVar2 > totalDecrease){
					chk2 = true;
					if(sound != null){
						sound.Stop();
					}
					if(stars != null){
						stars.Play();
					}
					if(stars2 != null){
						stars2.Play();
					}
					isStartParticle = false;
					spr2.tag = "1";
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
					}
					alphaVar2 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr2);	
						}
					}
				}else {
					spr2.tag = "2";
					alphaVar2 = alphaVar2 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						
						if(!isStartParticle)
						{
							if(gameObject.transform.name == "toyBrush")
								starsOnAlphaDecrease = GameObject.Find("darkbrown").particleSystem;
							if(gameObject.transform.name == "mopeTool")
								starsOnAlphaDecrease = GameObject.Find("red").particleSystem;
							if(gameObject.transform.name == "duster")
								starsOnAlphaDecrease = GameObject.Find("red2").particleSystem;
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
					
					spr2.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar2);
					
					if(gameObject.transform.name == "duster" || gameObject.transform.name == "mopeTool")
					{
						GameObject.Find(spr2.transform.name+"Ind").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar2);	
					}
                   
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
						chk2 = true;
						if(targetObject && !actionName.Equals(string.Empty))
						{
							if(!sendObj)
							{
								targetObject.SendMessage(actionName);	
							}else
							{
								targetObject.SendMessage(actionName, spr2);	
							}
						}
					}
				}
			}
		}
		
		
		// Exit test for slot 2, with the same rules as slot 1's.
		if(spr2 != null){
			if(rectSpr.transform.position.x <= spr2.transform.position.x + (spr2.GetBounds().min.x/2) 
			    ||
		    	rectSpr.transform.position.y <= spr2.transform.position.y + (spr2.GetBounds().min.y/2)
		        ||
		       	rectSpr.transform.position.x >= spr2.transform.position.x + (spr2.GetBounds().max.x/2) 
			    ||
		    	rectSpr.transform.position.y >= spr2.transform.position.y + (spr2.GetBounds().max.y/2)
		       ) {
				if(int.Parse(spr2.tag) == 2
				   &&
				   isStartParticle)
				{
				
					spr2.tag = "1";
					isStartParticle = false;
					starsOnAlphaDecrease.Stop();	
					
				}	
			}
		}
		
		
		// Slot 3 repeats the pattern with its own particle choices; chk3 is set after the sound,
		// stars and particles are handled but still before the message.
		if(spr3 != null){
		
			if(rectSpr.transform.position.x > spr3.transform.position.x + (spr3.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr3.transform.position.y + (spr3.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr3.transform.position.x + (spr3.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr3.transform.position.y + (spr3.GetBounds().max.y/2)
		        &&
				!chk3 
			){
				
				if(alphaVar3 > totalDecrease){
					if(sound != null){
						sound.Stop();
					}
					if(stars != null){
						stars.Play();
					}
					if(stars2 != null){
						stars2.Play();
					}
					isStartParticle = false;
					spr3.tag = "1";
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					chk3 = true;
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
					}
					alphaVar3 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr3);	
						}
					}
				}else {
					spr3.tag = "2";
					alphaVar3 = alphaVar3 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						
						if(!isStartParticle)
						{
							if(gameObject.transform.name == "toyBrush")
								starsOnAlphaDecrease = GameObject.Find("lightbrown").particleSystem;
							if(gameObject.transform.name == "mopeTool")
								starsOnAlphaDecrease = GameObject.Find("yellow").particleSystem;
							if(gameObject.transform.name == "duster")
								starsOnAlphaDecrease = GameObject.Find("orange").particleSystem;
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
					
					spr3.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar3);
					
					if(gameObject.transform.name == "duster" || gameObject.transform.name == "mopeTool")
					{
						GameObject.Find(spr3.transform.name+"Ind").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar3);	
					}
                   
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
						chk3 = true;
						if(targetObject && !actionName.Equals(string.Empty))
						{
							if(!sendObj)
							{
								targetObject.SendMessage(actionName);	
							}else
							{
								targetObject.SendMessage(actionName, spr3);	
							}
						}
					}
				}
			}
		}
		
		
		// Exit test for slot 3, with the same rules as slot 1's.
		if(spr3 != null){
			if(rectSpr.transform.position.x <= spr3.transform.position.x + (spr3.GetBounds().min.x/2) 
			   ||
		    	rectSpr.transform.position.y <= spr3.transform.position.y+ (spr3.GetBounds().min.y/2)
		        ||
		       	rectSpr.transform.position.x >= spr3.transform.position.x + (spr3.GetBounds().max.x/2) 
			    ||
		    	rectSpr.transform.position.y >= spr3.transform.position.y + (spr3.GetBounds().max.y/2)
		       ) {
				if(int.Parse(spr3.tag) == 2
				   &&
				   isStartParticle)
				{
				
					spr3.tag = "1";
					isStartParticle = false;
					starsOnAlphaDecrease.Stop();	
					
				}	
			}		
		}
		
		
		
		// Slot 4 repeats the pattern with its own particle choices for toyBrush, mopeTool and
		// duster.
		if(spr4 != null){
		
			if(rectSpr.transform.position.x > spr4.transform.position.x + (spr4.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr4.transform.position.y + (spr4.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr4.transform.position.x + (spr4.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr4.transform.position.y + (spr4.GetBounds().max.y/2)
		        &&
				!chk4 
			){
				if(alphaVar4 > totalDecrease){
					chk4 = true;
					if(sound != null){
						sound.Stop();
					}
					if(stars != null){
						stars.Play();
					}
					isStartParticle = false;
					spr4.tag = "1";
					if(stars2 != null){
						stars2.Play();
					}
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
					}
					alphaVar4 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr4);	
						}
					}
				}else {
					spr4.tag = "2";
					alphaVar4 = alphaVar4 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						
						if(!isStartParticle)
						{
							if(gameObject.transform.name == "toyBrush")
								starsOnAlphaDecrease = GameObject.Find("lightbrown").particleSystem;
							if(gameObject.transform.name == "mopeTool")
								starsOnAlphaDecrease = GameObject.Find("yellow").particleSystem;
							if(gameObject.transform.name == "duster")
								starsOnAlphaDecrease = GameObject.Find("darkbrown").particleSystem;
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
					
					spr4.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar4);
					
					if(gameObject.transform.name == "duster" || gameObject.transform.name == "mopeTool")
					{
						GameObject.Find(spr4.transform.name+"Ind").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar4);	
					}
                   
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
						chk4 = true;
						if(targetObject && !actionName.Equals(string.Empty))
						{
							if(!sendObj)
							{
								targetObject.SendMessage(actionName);	
							}else
							{
								targetObject.SendMessage(actionName, spr4);	
							}
						}
					}
				}
			}
		}
		
		// Exit test for slot 4, with the same rules as slot 1's.
		if(spr4 != null){
			if(rectSpr.transform.position.x <= spr4.transform.position.x + (spr4.GetBounds().min.x/2) 
			   ||
		    	rectSpr.transform.position.y <= spr4.transform.position.y + (spr4.GetBounds().min.y/2)
		        ||
		       	rectSpr.transform.position.x >= spr4.transform.position.x + (spr4.GetBounds().max.x/2) 
			    ||
		    	rectSpr.transform.position.y >= spr4.transform.position.y + (spr4.GetBounds().max.y/2)
		       ) {
				if(int.Parse(spr4.tag) == 2
				   &&
				   isStartParticle)
				{
				
					spr4.tag = "1";
					isStartParticle = false;
					starsOnAlphaDecrease.Stop();	
					
				}
			}
		}
		
		

		
		// Slot 5 has no pimplePin handling, so every tool, pimplePin included, fades it gradually
		// and completes it only after passing the threshold.
		if(spr5 != null){
		
			if(rectSpr.transform.position.x > spr5.transform.position.x + (spr5.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr5.transform.position.y + (spr5.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr5.transform.position.x + (spr5.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr5.transform.position.y + (spr5.GetBounds().max.y/2)
		        &&
				!chk5 
			){
				if(alphaVar5 > totalDecrease){
					chk5 = true;
					if(sound != null){
						sound.Stop();
					}
					if(stars != null){
						stars.Play();
					}
					isStartParticle = false;
					spr5.tag = "1";
					if(stars2 != null){
						stars2.Play();
					}
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					alphaVar5 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr5);	
						}
					}
				}else {
					spr5.tag = "2";
					alphaVar5 = alphaVar5 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						
						// Slots 5 to 9 start the particles whenever the current system isn't
						// playing, rather than by isStartParticle; a system still playing from
						// another contact is reused as is, with no new named system picked.
						if(!starsOnAlphaDecrease.isPlaying)
						{
							if(gameObject.transform.name == "toyBrush")
								starsOnAlphaDecrease = GameObject.Find("black").particleSystem;
							if(gameObject.transform.name == "mopeTool")
								starsOnAlphaDecrease = GameObject.Find("lightbrown").particleSystem;
							if(gameObject.transform.name == "duster")
								starsOnAlphaDecrease = GameObject.Find("brown").particleSystem;
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
					
					spr5.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar5);
					
					// duster and mopeTool fade the companion "Ind" sprite for slot 5 as well.
					if(gameObject.transform.name == "duster" || gameObject.transform.name == "mopeTool")
					{
						GameObject.Find(spr5.transform.name+"Ind").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar5);	
					}
				}
			}
		}
		
		// Exit test for slot 5, with the same rules as slot 1's.
		if(spr5 != null){
			if(rectSpr.transform.position.x <= spr5.transform.position.x + (spr5.GetBounds().min.x/2) 
			   ||
		    	rectSpr.transform.position.y <= spr5.transform.position.y + (spr5.GetBounds().min.y/2)
		        ||
		       	rectSpr.transform.position.x >= spr5.transform.position.x + (spr5.GetBounds().max.x/2) 
			    ||
		    	rectSpr.transform.position.y >= spr5.transform.position.y + (spr5.GetBounds().max.y/2)
		       ){
				if(int.Parse(spr5.tag) == 2
				   &&
				   isStartParticle)
				{
				
					spr5.tag = "1";
					isStartParticle = false;
					starsOnAlphaDecrease.Stop();	
					
				}	
			}
		}
		
		
		
		// Slot 6 follows slot 5, but duster has no particle choice here and keeps whatever system
		// the field holds, and only mopeTool fades a companion "Ind" sprite.
		if(spr6 != null){
		
			if(rectSpr.transform.position.x > spr6.transform.position.x + (spr6.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr6.transform.position.y + (spr6.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr6.transform.position.x + (spr6.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr6.transform.position.y + (spr6.GetBounds().max.y/2)
		        &&
				!chk6 
			){
				if(alphaVar6 > totalDecrease){
					chk6 = true;
					if(sound != null){
						sound.Stop();
					}
					if(stars != null){
						stars.Play();
					}
					isStartParticle = false;
					spr6.tag = "1";
					if(stars2 != null){
						stars2.Play();
					}
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					alphaVar6 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr6);	
						}
					}
				}else {
					spr6.tag = "2";
					alphaVar6 = alphaVar6 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						
						if(!starsOnAlphaDecrease.isPlaying)
						{
							if(gameObject.transform.name == "toyBrush")
								starsOnAlphaDecrease = GameObject.Find("lightbrown").particleSystem;
							if(gameObject.transform.name == "mopeTool")
								starsOnAlphaDecrease = GameObject.Find("lightbrown").particleSystem;
							
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
					
					spr6.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar6);
					
					if(gameObject.transform.name == "mopeTool")
					{
						GameObject.Find(spr6.transform.name+"Ind").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar6);	
					}
				}
			}
		}
		
		// Exit test for slot 6, with the same rules as slot 1's.
		if(spr6 != null){
			if(rectSpr.transform.position.x <= spr6.transform.position.x + (spr6.GetBounds().min.x/2) 
			   ||
		    	rectSpr.transform.position.y <= spr6.transform.position.y + (spr6.GetBounds().min.y/2)
		        ||
		       	rectSpr.transform.position.x >= spr6.transform.position.x + (spr6.GetBounds().max.x/2) 
			    ||
		    	rectSpr.transform.position.y >= spr6.transform.position.y + (spr6.GetBounds().max.y/2)
		       ){
				if(int.Parse(spr6.tag) == 2
				   &&
				   isStartParticle)
				{
				
					spr6.tag = "1";
					isStartParticle = false;
					starsOnAlphaDecrease.Stop();	
					
				}	
			}
		}
		
		
		// Slot 7 matches slot 6 in every branch.
		if(spr7 != null){
		
			if(rectSpr.transform.position.x > spr7.transform.position.x + (spr7.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr7.transform.position.y + (spr7.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr7.transform.position.x + (spr7.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr7.transform.position.y + (spr7.GetBounds().max.y/2)
		        &&
				!chk7 
			){
				
				if(alphaVar7 > totalDecrease){
					chk7 = true;
					if(sound != null){
						sound.Stop();
					}
					if(stars != null){
						stars.Play();
					}
					isStartParticle = false;
					spr7.tag = "1";
					if(stars2 != null){
						stars2.Play();
					}
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					alphaVar7 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr7);	
						}
					}
				}else {
					spr7.tag = "2";
					alphaVar7 = alphaVar7 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						
						if(!starsOnAlphaDecrease.isPlaying)
						{
							if(gameObject.transform.name == "toyBrush")
								starsOnAlphaDecrease = GameObject.Find("lightbrown").particleSystem;
							if(gameObject.transform.name == "mopeTool")
								starsOnAlphaDecrease = GameObject.Find("lightbrown").particleSystem;
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
					
					spr7.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar7);
					
					if(gameObject.transform.name == "mopeTool")
					{
						GameObject.Find(spr7.transform.name+"Ind").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar7);	
					}
				}
			}
		}
		// Exit test for slot 7, with the same rules as slot 1's.
		if(spr7 != null){
			if(rectSpr.transform.position.x <= spr7.transform.position.x + (spr7.GetBounds().min.x/2) 
			   ||
		    	rectSpr.transform.position.y <= spr7.transform.position.y + (spr7.GetBounds().min.y/2)
		        ||
		       	rectSpr.transform.position.x >= spr7.transform.position.x + (spr7.GetBounds().max.x/2) 
			    ||
		    	rectSpr.transform.position.y >= spr7.transform.position.y + (spr7.GetBounds().max.y/2)
		       ){
				if(int.Parse(spr7.tag) == 2
				   &&
				   isStartParticle)
				{
				
					spr7.tag = "1";
					isStartParticle = false;
					starsOnAlphaDecrease.Stop();	
					
				}	
			}
		}
		
		
		// Slot 8 matches slot 7 except that toyBrush switches to the system named black.
		if(spr8 != null){
		
			if(rectSpr.transform.position.x > spr8.transform.position.x + (spr8.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr8.transform.position.y + (spr8.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr8.transform.position.x + (spr8.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr8.transform.position.y + (spr8.GetBounds().max.y/2)
		        &&
				!chk8 
			){	
			
				if(alphaVar8 > totalDecrease){
					chk8 = true;
					if(sound != null){
						sound.Stop();
					}
					if(stars != null){
						stars.Play();
					}
					isStartParticle = false;
					spr8.tag = "1";
					if(stars2 != null){
						stars2.Play();
					}
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					alphaVar8 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr8);	
						}
					}	
				}else {
					spr8.tag = "2";
					alphaVar8 = alphaVar8 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						
						if(!starsOnAlphaDecrease.isPlaying)
						{
							if(gameObject.transform.name == "toyBrush")
								starsOnAlphaDecrease = GameObject.Find("black").particleSystem;
							if(gameObject.transform.name == "mopeTool")
								starsOnAlphaDecrease = GameObject.Find("lightbrown").particleSystem;
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
					
					spr8.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar8);
					
					if(gameObject.transform.name == "mopeTool")
					{
						GameObject.Find(spr8.transform.name+"Ind").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar8);	
					}
				}
			}
		}
		// Exit test for slot 8, with the same rules as slot 1's.
		if(spr8 != null){
			if(rectSpr.transform.position.x <= spr8.transform.position.x + (spr8.GetBounds().min.x/2) 
			   ||
		    	rectSpr.transform.position.y <= spr8.transform.position.y + (spr8.GetBounds().min.y/2)
		        ||
		       	rectSpr.transform.position.x >= spr8.transform.position.x + (spr8.GetBounds().max.x/2) 
			    ||
		    	rectSpr.transform.position.y >= spr8.transform.position.y + (spr8.GetBounds().max.y/2)
		       ) {
				if(int.Parse(spr8.tag) == 2
				   &&
				   isStartParticle)
				{
				
					spr8.tag = "1";
					isStartParticle = false;
					starsOnAlphaDecrease.Stop();	
					
				}	
			}
		}
		
		
		// Slot 9 matches slot 8; on completion it stops the fade particles before playing stars2.
		if(spr9 != null){
		
			if(rectSpr.transform.position.x > spr9.transform.position.x + (spr9.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr9.transform.position.y + (spr9.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr9.transform.position.x + (spr9.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr9.transform.position.y + (spr9.GetBounds().max.y/2)
		        &&
				!chk9 
			){		
				if(alphaVar9 > totalDecrease){
					chk9 = true;
					if(sound != null){
						sound.Stop();
					}
					if(stars != null){
						stars.Play();
					}
					isStartParticle = false;
					spr9.tag = "1";
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					if(stars2 != null){
						stars2.Play();
					}
					alphaVar9 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr9);	
						}
					}	
				}else {
					spr9.tag = "2";
					alphaVar9 = alphaVar9 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						
						if(!starsOnAlphaDecrease.isPlaying)
						{
							if(gameObject.transform.name == "toyBrush")
								starsOnAlphaDecrease = GameObject.Find("black").particleSystem;
							if(gameObject.transform.name == "mopeTool")
								starsOnAlphaDecrease = GameObject.Find("lightbrown").particleSystem;
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
					
					spr9.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar9);
					
					if(gameObject.transform.name == "mopeTool")
					{
						GameObject.Find(spr9.transform.name+"Ind").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar9);	
					}
				}
			}
		}
		// Exit test for slot 9, the last slot that has one.
		if(spr9 != null){
			if(rectSpr.transform.position.x <= spr9.transform.position.x + (spr9.GetBounds().min.x/2) 
			   ||
		    	rectSpr.transform.position.y <= spr9.transform.position.y + (spr9.GetBounds().min.y/2)
		        ||
		       	rectSpr.transform.position.x >= spr9.transform.position.x + (spr9.GetBounds().max.x/2) 
			    ||
		    	rectSpr.transform.position.y >= spr9.transform.position.y + (spr9.GetBounds().max.y/2)
		       ) {
				if(int.Parse(spr9.tag) == 2
				   &&
				   isStartParticle)
				{
				
					spr9.tag = "1";
					isStartParticle = false;
					starsOnAlphaDecrease.Stop();	
					
				}	
			}
		
		}
		
		// Slots 10 to 15 use a shorter form: no tags are written, there is no exit test,
		// completion plays no stars, and the particles are never swapped by tool name but follow
		// the probe. Their particles stop only when some slot completes, a slot 1 to 9 exit test
		// fires, or the mouse is released.
		if(spr10 != null){
		
			if(rectSpr.transform.position.x > spr10.transform.position.x + (spr10.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr10.transform.position.y + (spr10.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr10.transform.position.x + (spr10.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr10.transform.position.y + (spr10.GetBounds().max.y/2)
		        &&
				!chk10 
			){	
				if(alphaVar10 > totalDecrease){
					chk10 = true;
					if(sound != null){
						sound.Stop();
					}
					isStartParticle = false;
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					// In these slots pimplePin gets redspots only on completion, after the full
					// gradual fade.
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
					}
					alphaVar10 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName,spr10);
						}
					}
				}else {
					alphaVar10 = alphaVar10 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						if(!isStartParticle)
						{
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
                    
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.transform.position = rectSpr.transform.position;	
					}
					spr10.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar10);
					
					// Only slots 10 and 11 fade a companion "Ind" sprite, and only for mopeTool.
					if(gameObject.transform.name == "mopeTool")
					{
						GameObject.Find(spr10.transform.name+"Ind").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar10);	
					}
				}
			}
		}
		
		// Slot 11 is identical to slot 10.
		if(spr11 != null){
		
			if(rectSpr.transform.position.x > spr11.transform.position.x + (spr11.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr11.transform.position.y + (spr11.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr11.transform.position.x + (spr11.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr11.transform.position.y + (spr11.GetBounds().max.y/2)
		        &&
				!chk11 
			){		
				if(alphaVar11 > totalDecrease){
					chk11 = true;
					if(sound != null){
						sound.Stop();
					}
					isStartParticle = false;
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
					}
					alphaVar11 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr11);	
						}
					}
				}else {
					alphaVar11 = alphaVar11 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						if(!isStartParticle)
						{
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
                    
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.transform.position = rectSpr.transform.position;	
					}
					spr11.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar11);
					
					if(gameObject.transform.name == "mopeTool")
					{
						GameObject.Find(spr11.transform.name+"Ind").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar11);	
					}
				}
			}
		}
		
		// Slot 12 is like slot 10 but fades no companion sprite.
		if(spr12 != null){
		
			if(rectSpr.transform.position.x > spr12.transform.position.x + (spr12.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr12.transform.position.y + (spr12.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr12.transform.position.x + (spr12.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr12.transform.position.y + (spr12.GetBounds().max.y/2)
		        &&
				!chk12 
			){		
				if(alphaVar12 > totalDecrease){
					chk12 = true;
					if(sound != null){
						sound.Stop();
					}
					isStartParticle = false;
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
					}
					alphaVar12 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr12);	
						}
					}
				}else {
					alphaVar12 = alphaVar12 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						if(!isStartParticle)
						{
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
                    
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.transform.position = rectSpr.transform.position;	
					}
					spr12.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar12);
				}
			}
		}
		
		// Slot 13 is identical to slot 12.
		if(spr13 != null){
		
			if(rectSpr.transform.position.x > spr13.transform.position.x + (spr13.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr13.transform.position.y + (spr13.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr13.transform.position.x + (spr13.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr13.transform.position.y + (spr13.GetBounds().max.y/2)
		        &&
				!chk13 
			){		
				if(alphaVar13 > totalDecrease){
					chk13 = true;
					if(sound != null){
						sound.Stop();
					}
					isStartParticle = false;
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
					}
					alphaVar13 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr13);	
						}
					}
				}else {
					alphaVar13 = alphaVar13 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						if(!isStartParticle)
						{
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
                    
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.transform.position = rectSpr.transform.position;	
					}
					spr13.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar13);
				}
			}
		}
		
		// Slot 14 is identical to slot 12.
		if(spr14 != null){
		
			if(rectSpr.transform.position.x > spr14.transform.position.x + (spr14.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr14.transform.position.y + (spr14.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr14.transform.position.x + (spr14.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr14.transform.position.y + (spr14.GetBounds().max.y/2)
		        &&
				!chk14 
			){		
				if(alphaVar14 > totalDecrease){
					chk14 = true;
					if(sound != null){
						sound.Stop();
					}
					isStartParticle = false;
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
					}
					alphaVar14 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr14);	
						}
					}
				}else {
					alphaVar14 = alphaVar14 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						if(!isStartParticle)
						{
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
                    
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.transform.position = rectSpr.transform.position;	
					}
					spr14.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar14);
				}
			}
		}
		
		// Slot 15 is identical to slot 12.
		if(spr15 != null){
		
			if(rectSpr.transform.position.x > spr15.transform.position.x + (spr15.GetBounds().min.x/2) 
			    &&
		    	rectSpr.transform.position.y > spr15.transform.position.y + (spr15.GetBounds().min.y/2)
		        &&
		       	rectSpr.transform.position.x < spr15.transform.position.x + (spr15.GetBounds().max.x/2) 
			    &&
		    	rectSpr.transform.position.y < spr15.transform.position.y + (spr15.GetBounds().max.y/2)
		        &&
				!chk15 
			){		
				if(alphaVar15 > totalDecrease){
					chk15 = true;
					if(sound != null){
						sound.Stop();
					}
					isStartParticle = false;
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.Stop();
					}
					if(gameObject.transform.name == "pimplePin"){
						redspots.Play();
					}
					alphaVar15 = totalDecrease;
					if(targetObject && !actionName.Equals(string.Empty))
					{
						if(!sendObj)
						{
							targetObject.SendMessage(actionName);	
						}else
						{
							targetObject.SendMessage(actionName, spr15);	
						}
					}
				}else {
					alphaVar15 = alphaVar15 + decreasingVal;
					
					if(sound != null)
						if(!sound.isPlaying)
							sound.Play();
					
					if(starsOnAlphaDecrease != null){
						if(!isStartParticle)
						{
							isStartParticle = true;
							starsOnAlphaDecrease.Play();	
						}
					}
                    
					if(starsOnAlphaDecrease != null){
						starsOnAlphaDecrease.transform.position = rectSpr.transform.position;	
					}
					spr15.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f-alphaVar15);
				}
			}
		}
		
		// Raised every drag frame after all slots, whether or not the tool moved or faded
		// anything.
		if(ActionMoveEvent != null)
			ActionMoveEvent();
	}
	
	/// <summary>
	/// Ends a drag: restores the sprite, draw order and position, stops the fade effects and sound,
	/// clears the shared press flags, may start the tool-box animation, and does healer cleanup
	/// before raising ActionUpEvent.
	/// </summary>
	void OnMouseUp() {
			if(gameObject.transform.name == "cottonBud")
			{
				gameObject.GetComponent<tk2dSprite>().SetSprite(gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bare-tool_0007_Layer-10"));	
			}
		gameObject.transform.renderer.sortingOrder = 10;
		
		
		// Snaps the tool back to where it was pressed, however far it was dragged.
		gameObject.transform.position = setPosOnUP;
		
		
		// Stops whichever system the field currently refers to, which after a named-tool swap is
		// the found system rather than the inspector one.
		if(starsOnAlphaDecrease != null && starsOnAlphaDecrease.isPlaying){
			starsOnAlphaDecrease.Stop();
		}
		// Reset so the next contact starts the particles again. A tag left at "2" stays until that
		// slot's exit test clears it on a later drag.
		isStartParticle = false;
		
		if(sound != null)
			if(sound.isPlaying)
				sound.Stop();
		
		GameManager.Instance.touchDown = false;// this will set to false when the mouse is released
		
		// Nothing in this class clears GamePlay1.istoolShift, so each release while it stays true
		// starts another run of the coroutine.
		if(GamePlay1.istoolShift)
		{
			StartCoroutine(postFirstToolDone());
		}
		
		if(gameObject.transform.name == "healer")
		{
			GameObject.Find("bloodParticles").particleSystem.Stop();
			if(GameObject.Find("spraySound").GetComponent<AudioSource>().isPlaying)
				GameObject.Find("spraySound").GetComponent<AudioSource>().Stop();
			// A substring match: any tag containing "100" slides the healer off to x = -15 and
			// bandageTb to x = -2.9 over half a second.
			if(gameObject.tag.Contains("100"))
			{
				iTween.MoveTo(gameObject,iTween.Hash("x",-15f,"time",0.5f));
				iTween.MoveTo(GameObject.Find("bandageTb"),iTween.Hash("x",-2.9f,"time",0.5f));
			}
		}
		// Cleared after the coroutine is started and healer cleanup is done, just before the
		// cursor returns.
		GamePlay1.isTaskPerforming = false;
		Screen.showCursor = true;
		
		if(ActionUpEvent != null)
            ActionUpEvent();
	}
	
	/// <summary>
	/// Rearranges a tool box over about 2.6 seconds. After a one-second wait, four buttons slide to
	/// toolBox's position and four more to tp1 to tp4 with elastic easing, each started 0.1 s after
	/// the previous; then four tools are unlocked by enabling their colliders.
	/// </summary>
	IEnumerator postFirstToolDone()
	{
		yield return new WaitForSeconds(1);
	
		// The destination is read when the tween starts, so the button goes where toolBox is now.
		iTween.MoveTo(GameObject.Find("xrayTb"),iTween.Hash("position",GameObject.Find("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		yield return new WaitForSeconds(0.1f);
	
		iTween.MoveTo(GameObject.Find("sterlizerTb"),iTween.Hash("position",GameObject.Find("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		yield return new WaitForSeconds(0.1f);
	
		iTween.MoveTo(GameObject.Find("twizerTb"),iTween.Hash("position",GameObject.Find("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		yield return new WaitForSeconds(0.1f);
	
		iTween.MoveTo(GameObject.Find("cottonBudTb"),iTween.Hash("position",GameObject.Find("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		yield return new WaitForSeconds(0.1f);
	
		// The elastic tweens last 0.6 to 0.9 s, growing with each button, so they settle one after
		// another.
		iTween.MoveTo(GameObject.Find("dryBloodTb"),iTween.Hash("position",GameObject.Find("tp1").transform.position,"time",0.6f,"easeType",iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds(0.1f);
	
		iTween.MoveTo(GameObject.Find("pimplePinTb"),iTween.Hash("position",GameObject.Find("tp2").transform.position,"time",0.7f,"easeType",iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds(0.1f);
	
		iTween.MoveTo(GameObject.Find("cottonTb"),iTween.Hash("position",GameObject.Find("tp3").transform.position,"time",0.8f,"easeType",iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds(0.1f);
	
		iTween.MoveTo(GameObject.Find("stitchTb"),iTween.Hash("position",GameObject.Find("tp4").transform.position,"time",0.9f,"easeType",iTween.EaseType.easeOutElastic));
		// 0.9 s matches the stitchTb tween's length, so the colliders come on roughly as the last
		// button lands.
		yield return new WaitForSeconds(0.9f);
		
		// Each collider is enabled only when the named object carries the expected drag script:
		// Drag for stitch, dryblood and pimplePin, and this class for cotton, whose box collider
		// RequireComponent guarantees. All four objects must be active for GameObject.Find.
		if(GameObject.Find("stitch").GetComponent<Drag>() != null)
			GameObject.Find("stitch").GetComponent<BoxCollider>().enabled = true;
		if(GameObject.Find("dryblood").GetComponent<Drag>() != null)
			GameObject.Find("dryblood").GetComponent<BoxCollider>().enabled = true;
		if(GameObject.Find("pimplePin").GetComponent<Drag>() != null)
			GameObject.Find("pimplePin").GetComponent<BoxCollider>().enabled = true;
		if(GameObject.Find("cotton").GetComponent<DragAlphaDECMultiHalf>() != null)
			GameObject.Find("cotton").GetComponent<BoxCollider>().enabled = true;
	}
}
