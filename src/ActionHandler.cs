/*
 * Declares an empty MonoBehaviour that adds no behavior to its object.
 */
using UnityEngine;

public class ActionHandler : MonoBehaviour {
	
}
