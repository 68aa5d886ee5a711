/*
 * Drives up to nine independent fade-in targets from one dragged object. While it is held over a
 * target's area, that target's tk2dSprite gains alpha each drag callback until the value passes 1,
 * which plays the sound and particle effects and sends actionName to targetObject. OnMouseDown
 * saves rectSpr's position and raises sorting orders, OnMouseDrag moves the object and then checks
 * spr1 through spr9 in turn, and OnMouseUp restores rectSpr and lowers the object's order. The
 * first target is tested against rectSpr and advances only when rectSpr has moved; the others are
 * tested against this object's own position.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragAlphaINCMulti : MonoBehaviour {

	/// <summary>
	/// Reference point for the first target's hit test; its position is saved on press and restored
	/// on release.
	/// </summary>
	public tk2dSprite rectSpr;
	public string actionName;
	public bool istoolrepeat;

	#region 9 SPRITE
	/// <summary>
	/// Each non-null sprite is a separate fade target with its own chkN latch and alphaVarN
	/// counter; a null slot is skipped entirely.
	/// </summary>
	public tk2dSprite spr1,spr2,spr3,spr4,spr5,spr6,spr7,spr8,spr9;
	#endregion

	public bool toolAnimation;

	#region Effect
	public AudioSource sound;
	public ParticleSystem stars;
	public ParticleSystem stars2; 
	#endregion

	public GameObject targetObject;
	/// <summary>
	/// Per-target completion latches. Once one is set, that target's block does nothing more, and
	/// nothing in this class clears them, so each target sends its message at most once.
	/// </summary>
	private bool chk1,chk2,chk3,chk4,chk5,chk6,chk7,chk8,chk9;
	/// <summary>
	/// Alpha of each target, starting at 0 and raised by a fixed step per qualifying drag callback:
	/// 0.1 for the first, 0.005 for the second and 0.3 for the rest.
	/// </summary>
	private float alphaVar1 = 0;
	private float alphaVar2 = 0;
	private float alphaVar3 = 0;
	private float alphaVar4 = 0;
	private float alphaVar5 = 0;
	private float alphaVar6 = 0;
	private float alphaVar7 = 0;
	private float alphaVar8 = 0;
	private float alphaVar9 = 0;

	/// <summary>
	/// Position of rectSpr at the first target's last increment; that target advances only when
	/// rectSpr has moved since then, so holding still does not fill it.
	/// </summary>
	float currentposx;
	float currentposy;

	
	/// <summary>
	/// Saved on press and read by OnMouseUp to put rectSpr back.
	/// </summary>
	public float postionx;
	public float positiony;
	
	private Vector3 screenPoint;
	private Vector3 offset;
	
	#region UP MD
	public event System.Action ActionDownEvent, ActionMoveEvent,ActionUpEvent; 
	#endregion
	

	/// <summary>
	/// Only the first sprite is cleared to transparent here; the other targets keep their starting
	/// alpha until their first increment overwrites it.
	/// </summary>
	void Start(){
				
		spr1.color = new Color (1, 1, 1, 0f);
				}



	
	void OnMouseDown() {
		// Keeping the offset between the object and the pointer's world point stops the object
		// from jumping onto the pointer when dragging starts.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
		Screen.showCursor = false;
		
		#region U MD
		if (ActionDownEvent != null) {
			ActionDownEvent ();
		}
		#endregion
		postionx = rectSpr.transform.position.x;
		positiony= rectSpr.transform.position.y;

		// Particles go to order 200, above the dragged object's 30, so the effect draws on top
		// while dragging.
		if(stars != null)
			stars.transform.renderer.sortingOrder = 200;
		if(stars2 != null)
			stars2.transform.renderer.sortingOrder = 200;
		gameObject.transform.renderer.sortingOrder = 30;

	}
	
	void OnMouseDrag() {
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;

		if (spr1 != null) {

			Debug.Log("inside the sprite1");
			Debug.Log(chk1);
			  // The window is the sprite's position plus half its bounds' min and max, shifted
			  // right by 0.5 on x, with both ends exclusive. For a sprite at x = 2 with bounds
			  // from -1 to 1, this gives 2.0 < x < 3.0.
			  if(rectSpr.transform.position.x >	spr1.transform.position.x + 0.5f+((spr1.GetBounds().min.x)/2) && rectSpr.transform.position.y	> spr1.transform.position.y+(spr1.GetBounds().min.y)/2){
				if(rectSpr.transform.position.x <	spr1.transform.position.x + 0.5f+((spr1.GetBounds().max.x)/2) && rectSpr.transform.position.y < spr1.transform.position.y+(spr1.GetBounds().max.y)/2){
					
					if (chk1 == false) {
						if (alphaVar1 >1) {
							// Completion stops the looping sound and plays both particle systems.
							// It then sends actionName, but only if targetObject is set and the
							// name is not empty.
							chk1 = true;
							Debug.Log("inside the sprite1 condition Alpha1 ");
							if(sound != null)
								sound.Stop();
							if(stars != null)
					       		stars.Play();
							if(stars2 != null)
								stars2.Play   ();
							// Set to a small non-zero value instead of 0; chk1 is already set, so
							// this block is skipped from now on either way.
							alphaVar1 = 0.01f;
							if(targetObject && !actionName.Equals(string.Empty)){
								targetObject.SendMessage(actionName);
							}
						} else  {
									// Exact float comparison with the last recorded position: the
									// increment runs only on callbacks where rectSpr's x or y
									// differs from it.
									if(rectSpr.transform.position.x != currentposx || rectSpr.transform.position.y != currentposy) {
								currentposx = rectSpr.transform.position.x;
								currentposy = rectSpr.transform.position.y;
							
									Debug.Log("inside the sprite1 condition inc ");
							
							// With steps of 0.1, alpha reaches about 1 after ten moved callbacks,
							// and the next qualifying callback passes the > 1 test and completes.
							alphaVar1 = alphaVar1+0.1f;
							if(sound != null && !sound.isPlaying)
				       			sound.Play();
							
							// Alpha is written after the increment, so the last value shown before
							// completion can be slightly above 1.
							spr1.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,0+alphaVar1);
									}
				}
			}
		}

			}
		}


		if (spr2 != null) {
						// Unlike the first target, this test uses this object's own position and
						// has no 0.5 shift. It also runs every drag callback, whether or not
						// anything moved.
						if(gameObject.transform.position.x >	spr2.transform.position.x+(spr2.GetBounds().min.x)/2 && gameObject.transform.position.y	> spr2.transform.position.y+(spr2.GetBounds().min.y)/2){
				if(gameObject.transform.position.x <	spr2.transform.position.x+(spr2.GetBounds().max.x)/2 && gameObject.transform.position.y < spr2.transform.position.y+(spr2.GetBounds().max.y)/2){
					
					if (chk2 == false) {
						if (alphaVar2 >1) {
							chk2 = true;
							if(sound != null)
								sound.Stop();
							if(stars != null)
								stars.Play();
							if(stars2 != null)
								stars2.Play   ();
							alphaVar2 = 0f;
							if(targetObject && !actionName.Equals(string.Empty)){
								targetObject.SendMessage(actionName);
							}
						} else {
							// At 0.005 per callback, this target needs roughly 200 in-range drag
							// callbacks before it completes.
							alphaVar2 = alphaVar2+ 0.005f;
							if(sound != null && !sound.isPlaying)
								sound.Play();
							
							spr2.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,0+alphaVar2);
							
							
						}
						
					}
				}
			}


				}

		if (spr3 != null) {
						if(gameObject.transform.position.x >	spr3.transform.position.x+(spr3.GetBounds().min.x)/2 && gameObject.transform.position.y	> spr3.transform.position.y+(spr3.GetBounds().min.y)/2){
				if(gameObject.transform.position.x <	spr3.transform.position.x+(spr3.GetBounds().max.x)/2 && gameObject.transform.position.y < spr3.transform.position.y+(spr3.GetBounds().max.y)/2){
					
					if (chk3 == false) {
						if (alphaVar3 >1) {
							chk3 = true;
							if(sound != null)
								sound.Stop();
							if(stars != null)
								stars.Play();
							if(stars2 != null)
								stars2.Play   ();
							alphaVar3 = 0f;
							if(targetObject && !actionName.Equals(string.Empty)){
								targetObject.SendMessage(actionName);
							}
						} else {
							// Steps of 0.3 give 0.3, 0.6, 0.9 and then 1.2, which is written to
							// the color as is. The fifth in-range callback then sees a value above
							// 1 and completes.
							alphaVar3 = alphaVar3+ 0.3f;
							if(sound != null && !sound.isPlaying)
								sound.Play();
							
							spr3.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,0+alphaVar3);
							
							
						}
						
					}
				}
			}


				}

		// Targets four through nine repeat the third target's test, step and completion, each with
		// its own sprite, latch and counter.
		if (spr4 != null) {
						if(gameObject.transform.position.x >	spr4.transform.position.x+(spr4.GetBounds().min.x)/2 && gameObject.transform.position.y	> spr4.transform.position.y+(spr4.GetBounds().min.y)/2){
				if(gameObject.transform.position.x <	spr4.transform.position.x+(spr4.GetBounds().max.x)/2 && gameObject.transform.position.y < spr4.transform.position.y+(spr4.GetBounds().max.y)/2){
					
					if (chk4 == false) {
						if (alphaVar4 >1) {
							chk4 = true;
							if(sound != null)
								sound.Stop();
							if(stars != null)
								stars.Play();
							if(stars2 != null)
								stars2.Play   ();
							alphaVar4 = 0f;
							if(targetObject && !actionName.Equals(string.Empty)){
								targetObject.SendMessage(actionName);
							}
						} else {
							alphaVar4 = alphaVar4+ 0.3f;
							if(sound != null && !sound.isPlaying)
								sound.Play();
							
							spr4.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,0+alphaVar4);
							
							
						}
						
					}
				}
			}


				}

		if (spr5 != null) {
						if(gameObject.transform.position.x >	spr5.transform.position.x+(spr5.GetBounds().min.x)/2 && gameObject.transform.position.y	> spr5.transform.position.y+(spr5.GetBounds().min.y)/2){
				if(gameObject.transform.position.x <	spr5.transform.position.x+(spr5.GetBounds().max.x)/2 && gameObject.transform.position.y < spr5.transform.position.y+(spr5.GetBounds().max.y)/2){
					
					if (chk5 == false) {
						if (alphaVar5 >1) {
							chk5 = true;
							if(sound != null)
								sound.Stop();
							if(stars != null)
								stars.Play();
							if(stars2 != null)
								stars2.Play   ();
							alphaVar5 = 0f;
							if(targetObject && !actionName.Equals(string.Empty)){
								targetObject.SendMessage(actionName);
							}
						} else {
							alphaVar5 = alphaVar5+ 0.3f;
							if(sound != null && !sound.isPlaying)
								sound.Play();
							
							spr5.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,0+alphaVar5);
							
							
						}
						
					}
				}
			}


				}

		if (spr6 != null) {
						if(gameObject.transform.position.x >	spr6.transform.position.x+(spr6.GetBounds().min.x)/2 && gameObject.transform.position.y	> spr6.transform.position.y+(spr6.GetBounds().min.y)/2){
				if(gameObject.transform.position.x <	spr6.transform.position.x+(spr6.GetBounds().max.x)/2 && gameObject.transform.position.y < spr6.transform.position.y+(spr6.GetBounds().max.y)/2){
					
					if (chk6 == false) {
						if (alphaVar6 >1) {
							chk6 = true;
							if(sound != null)
								sound.Stop();
							if(stars != null)
								stars.Play();
							if(stars2 != null)
								stars2.Play   ();
							alphaVar6 = 0f;
							if(targetObject && !actionName.Equals(string.Empty)){
								targetObject.SendMessage(actionName);
							}
						} else {
							alphaVar6 = alphaVar6+ 0.3f;
							if(sound != null && !sound.isPlaying)
								sound.Play();
							
							spr6.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,0+alphaVar6);
							
							
						}
						
					}
				}
			}


				}

		if (spr7 != null) {
						if(gameObject.transform.position.x >	spr7.transform.position.x+(spr7.GetBounds().min.x)/2 && gameObject.transform.position.y	> spr7.transform.position.y+(spr7.GetBounds().min.y)/2){
				if(gameObject.transform.position.x <	spr7.transform.position.x+(spr7.GetBounds().max.x)/2 && gameObject.transform.position.y < spr7.transform.position.y+(spr7.GetBounds().max.y)/2){
					
					if (chk7 == false) {
						if (alphaVar7 >1) {
							chk7 = true;
							if(sound != null)
								sound.Stop();
							if(stars != null)
								stars.Play();
							if(stars2 != null)
								stars2.Play   ();
							alphaVar7 = 0f;
							if(targetObject && !actionName.Equals(string.Empty)){
								targetObject.SendMessage(actionName);
							}
						} else {
							alphaVar7 = alphaVar7+ 0.3f;
							if(sound != null && !sound.isPlaying)
								sound.Play();
							
							spr7.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,0+alphaVar7);
							
							
						}
						
					}
				}
			}


				}

		if (spr8 != null) {
						if(gameObject.transform.position.x >	spr8.transform.position.x+(spr8.GetBounds().min.x)/2 && gameObject.transform.position.y	> spr8.transform.position.y+(spr8.GetBounds().min.y)/2){
				if(gameObject.transform.position.x <	spr8.transform.position.x+(spr8.GetBounds().max.x)/2 && gameObject.transform.position.y < spr8.transform.position.y+(spr8.GetBounds().max.y)/2){
					
					if (chk8 == false) {
						if (alphaVar8 >1) {
							chk8 = true;
							if(sound != null)
								sound.Stop();
							if(stars != null)
								stars.Play();
							if(stars2 != null)
								stars2.Play   ();
							alphaVar8 = 0f;
							if(targetObject && !actionName.Equals(string.Empty)){
								targetObject.SendMessage(actionName);
							}
						} else {
							alphaVar8 = alphaVar8+ 0.3f;
							if(sound != null && !sound.isPlaying)
								sound.Play();
							
							spr8.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,0+alphaVar8);
							
							
						}
						
					}
				}
			}


				}

		if (spr9 != null) {
						if(gameObject.transform.position.x >	spr9.transform.position.x+(spr9.GetBounds().min.x)/2 && gameObject.transform.position.y	> spr9.transform.position.y+(spr9.GetBounds().min.y)/2){
				if(gameObject.transform.position.x <	spr9.transform.position.x+(spr9.GetBounds().max.x)/2 && gameObject.transform.position.y < spr9.transform.position.y+(spr9.GetBounds().max.y)/2){
					
					if (chk9 == false) {
						if (alphaVar9 >1) {
							chk9 = true;
							if(sound != null)
								sound.Stop();
							if(stars != null)
								stars.Play();
							if(stars2 != null)
								stars2.Play   ();
							alphaVar9 = 0f;
							if(targetObject && !actionName.Equals(string.Empty)){
								targetObject.SendMessage(actionName);
							}
						} else {
							alphaVar9 = alphaVar9+ 0.3f;
							if(sound != null && !sound.isPlaying)
								sound.Play();
							
							spr9.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,0+alphaVar9);
							
							
						}
						
					}
				}
			}


				}

		#region U MD
		// Raised after all nine checks on every drag callback, whether or not any target advanced.
		if (ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
		#endregion

	}
	
	void OnMouseUp() {
		
		// Assigning a Vector2 sets z to 0, so rectSpr returns to its saved x and y on the z = 0
		// plane.
		rectSpr.transform.position = new Vector2(postionx,positiony);
		// Drops below the order of 30 used while dragging.
		gameObject.transform.renderer.sortingOrder = 10;
		
		Screen.showCursor = true;
		
		#region U MD
		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
		#endregion
	}
 
}
