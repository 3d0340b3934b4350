/*
 * Removes its flash object waitTime seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class FlashScript : MonoBehaviour {
	public float waitTime;//Visual Flash

	bool waitToDestroy=true; 
	
	// Use this for initialization
	void Start () {
		StartCoroutine (DestroyFlash ());			
	}

	IEnumerator DestroyFlash(){

		while (waitToDestroy) {
			// Clearing the flag first makes the loop wait exactly once.
			waitToDestroy = false;
			yield return new WaitForSeconds(waitTime);
		}
		Destroy (gameObject); 		
	}
}
