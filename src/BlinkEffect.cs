/*
 * Blinks a tk2dSprite by switching it between transparent and opaque white, waiting a random 0 to
 * 1 seconds in each state, in a coroutine that restarts itself forever.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour
{
	private float time;

	public BlinkEffect ()
	{
	}
	
	private void Start ()
	{
		StartCoroutine (blinkEffect ());
	}
	
	private void Update ()
	{
	
	}

	IEnumerator blinkEffect ()
	{				
		gameObject.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);	
		time = Random.Range(0f,1f);
		yield return new WaitForSeconds(time);
		
		gameObject.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		time =Random.Range(0f,1f);
		yield return new WaitForSeconds(time);
		StartCoroutine (blinkEffect ());

	}
}
