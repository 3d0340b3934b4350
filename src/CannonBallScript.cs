/*
 * Launches a cannonball with a single force along its local up axis, then destroys it once it is
 * off camera and reports that the shot has ended.
 */
using UnityEngine;

public class CannonBallScript : MonoBehaviour {

	private float speed = 130f;

	void Start () {
		Vector2 force = new Vector2(0, speed);
		GetComponent<Rigidbody2D>().AddRelativeForce(force);
	}
	
	void Update () {
		if(!GetComponent<Renderer>().IsVisibleFrom(Camera.main)) {
			GameObject player = GameObject.FindWithTag("Player");
			player.GetComponent<PlayerControl>().setBulletDestroyed(true);
			Destroy( gameObject );
		}
	}
}
