/*
 * Wobbles the object by tilting it 5 degrees on z and then ping-ponging its rotation to -5
 * forever.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour
{

	public ButtonEffect ()
	{
	}
	
	private void Start ()
	{		
		gameObject.transform.Rotate(new Vector3(0,0,5));
		iTween.RotateTo(gameObject,iTween.Hash("z",-5f,"loopType",iTween.LoopType.pingPong,"speed",45f,"easeType",iTween.EaseType.linear));
	}
	
	private void Update ()
	{
	}
}
