using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(postToMain());

		int i = PlayerPrefs.GetInt ("rating_dialog", 0);	//rating variable increases with launching each time
				i++;
		PlayerPrefs.SetInt ("rating_dialog", i);	

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator postToMain()
	{
		yield return new WaitForSeconds(3f);
		Application.LoadLevel(1);
	}
}
