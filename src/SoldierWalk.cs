/*
 * Walks a soldier from its spawn side toward x = 0 at half a unit per second. On reaching it, the
 * soldier reports to the Player object's PlayerControl, spawns the fire prefab there and removes
 * itself. Soldiers that leave the main camera's view are removed without reporting.
 */
using UnityEngine;

public class SoldierWalk : MonoBehaviour {

    private Vector3 walkSpeed;
    private bool left;
    private bool countUpdated;

    private Animator animator;

		public GameObject fire;

		// Use this for initialization
		void Start () {
				// Spawning right of zero selects leftward travel; e.g. starting from x = 3, the
				// soldier reaches zero after six seconds.
				if(transform.position.x>0){
						Debug.Log("Position greater than 0");
						transform.localScale=new Vector3(1,1,1);
						walkSpeed = new Vector3(-0.5f,0f,0f);
						left=true;
				}else{
						walkSpeed = new Vector3(0.5f,0f,0f);
						left=false;
				}
				 // get the component of the child, not of the parent!
				 animator = gameObject.GetComponentInChildren<Animator>();
		}
	
		// Update is called once per frame
		void Update () {
				if (!GetComponent<Renderer>().IsVisibleFrom(Camera.main)){
						Destroy(gameObject);
				}
		}
		void FixedUpdate(){
			if(left){
					if(transform.position.x>0){
							transform.position+=walkSpeed*Time.deltaTime;
				}else{
							// Destroy takes effect at the end of the frame, so this flag keeps the
							// count update and the fire spawn from repeating.
							if(!countUpdated){
									countUpdated=true;
								GameObject player = GameObject.FindWithTag("Player");
								player.GetComponent<PlayerControl>().setSoldierCount();
								Instantiate(fire,transform.position,Quaternion.identity);
									Destroy(gameObject);
							}
				}
			}else{
					if(transform.position.x<0){
							transform.position+=walkSpeed*Time.deltaTime;
				}else{
							if(!countUpdated){
									countUpdated=true;
								GameObject player = GameObject.FindWithTag("Player");
								player.GetComponent<PlayerControl>().setSoldierCount();
								Instantiate(fire,transform.position,Quaternion.identity);
									Destroy(gameObject);
							}
				}
			}
		}
}
