using UnityEngine;

public class DeadSoldier : MonoBehaviour {
	
	public Vector3 fallGravity = new Vector3 (0, -5, 0);

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Removes the falling body once it leaves the main camera view so corpses never pile up
		// offscreen.
		if (!GetComponent<Renderer>().IsVisibleFrom(Camera.main)) //Checks if can be seen
		{
			Destroy(gameObject); //Destroys it
		}
	}

	void FixedUpdate(){
		transform.position += fallGravity * Time.deltaTime;
	}
}
