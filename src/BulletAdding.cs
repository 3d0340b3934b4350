/*
 * Moves this object toward a fixed point at constant speed each physics step, then destroys it on
 * arrival.
 */
using UnityEngine;

public class BulletAdding : MonoBehaviour {

	private Transform startPosition;
	private Vector3 endPosition;
	float speed = 5f;
	void Start () {
		endPosition = new Vector3 (2.3f,4.3f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate(){
		transform.position = Vector3.MoveTowards (transform.position,endPosition,speed*Time.deltaTime);
		// MoveTowards lands exactly on the target, so exactly zero is reached.
		if (Vector3.Distance(transform.position,endPosition) == 0f) {
			Destroy(gameObject);
		}
	}
}
