using UnityEngine;

public class ScorePopperScript : MonoBehaviour {
	public Vector3 velocity;

	private float yPos;
	// Use this for initialization
		void Start () {
				yPos = transform.position.y;
		}
		
		// Update is called once per frame
		void FixedUpdate () {
				// Moves by velocity until it is 0.1 units above its start height, then removes
				// itself.
				if(transform.position.y < yPos + 0.1f){
						transform.position+=velocity*Time.deltaTime;
				}else{
						Destroy(gameObject);
				}
		}
}
