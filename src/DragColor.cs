/*
 * Paints by stamping a copy of a mask object under a container on every drag callback, while the
 * object follows the pointer. OnMouseDown must run first, because it looks both objects up by name
 * into MaskClones and MaskObject, which OnMouseDrag then uses. OnMouseUp plays a particle system
 * found by name.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragColor : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	
	public GameObject MaskClones;
	public GameObject MaskObject ;
	
	#region UP MD
	public event System.Action ActionDownEvent, ActionMoveEvent,ActionUpEvent; 
	#endregion
	
	void OnMouseDown() {

		MaskClones = GameObject.Find("Ps_MaskClone");
		MaskObject = GameObject.Find("P_DepthMask");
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
		
		if(!GameObject.Find("SoundPaint").audio.isPlaying)
			GameObject.Find("SoundPaint").audio.Play   ();
		// Nothing here removes these clones, so one more accumulates under MaskClones per drag
		// callback.
		GameObject  obj = Instantiate (MaskObject,new Vector3( curPosition.x-0.55f, curPosition.y-0.25f ,0),Quaternion.identity) as GameObject;
		obj.transform.parent = MaskClones.transform;
		// Overrides the spawn position given to Instantiate: the final spot is the pointer-follow
		// position shifted by (-0.2, -0.35) at z = 0.
		obj.transform.position = new Vector3(curPosition.x-0.2f, curPosition.y-0.35f,0);

		#region U MD
		if (ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
		#endregion

	}

	void OnMouseUp() {
		GameObject.Find ("BallParticle"). GetComponent<ParticleSystem> (). Play ();		
		Screen.showCursor = true;
		
		#region U MD
		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
		#endregion
	}
 
}
