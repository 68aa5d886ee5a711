/*
 * Makes the object pulse by scaling x to 0.98 and back forever with iTween.
 */
using UnityEngine;

public class ArrowEffect : MonoBehaviour
{
	public ArrowEffect ()
	{
	}
	
	private void Start ()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.98,"loopType",iTween.LoopType.pingPong,"speed",0.1f,"easeType",iTween.EaseType.linear));
	}
	
	private void Update ()
	{
	
	}
}
