using UnityEngine;

/// <summary>
/// A falling soldier: lands and walks at y -4, pops when hit, or damages the tank on contact.
/// </summary>
public class ParaScript :MonoBehaviour {
	public GameObject deadSoldier;//Soldier when entity gets popped
	public GameObject soldierWalk;//Soldier when entity gets in contact with ground	
	public GameObject fire;//Soldier after Enntity Blasted	
	public GameObject paraFire;//when Entity Falls
	public GUIText scorePopper;//Score UI element
	public bool isTutorial;//Controls like a state machine for tutorial pages
	public AudioSource[] audios;//Array of AudioSource - handled from Main camera

	Vector3 gravity=new Vector3(0,-0.7f,0);
	Animator animator;	
	bool destroyed=false;//Flag to ascertain the distruction
	bool isRight=true;// flag to check for state of movement - left or right
	/// <summary>
	/// Every popped para gives 10 points.
	/// </summary>
	int score=10;//Default score - otherwise the game fails to control score if isTutorial bool is wrongly assigned

	void Start () {						
		if (transform.position.x < 0f) {
				isRight = true;
		} else {
				isRight = false;
		}		
		audios=Camera.main.GetComponents<AudioSource>();
	}
	
	/* Handles contact with ground -Creates visual UI component SoldierWalk which will be accessible
	 * by helicopter to pick up
	 * */

	void Update () {
		// destroyed guards against spawning a second walking soldier before Destroy takes effect
		// at frame end.
		if (!destroyed) {
				if(transform.position.y<=-4.0f){
				destroyed=true;			
				Instantiate(soldierWalk,transform.position,Quaternion.identity);	
				Destroy(gameObject);	
				}	
		}
		
	}

	/* Movement Controls of Para entity */

	void FixedUpdate(){
		// Horizontal drift uses the shared wind, which grows over time, so later paras sway
		// faster.
		if (!destroyed) {
			transform.position+=gravity*Time.deltaTime;
				if(!isTutorial){
					if (isRight){
						if(transform.position.x <2.5){					
							transform.position+=PropertiesClass.paraWind*Time.deltaTime;
						}else{
							isRight=false;
						}
					}
					else{
						if(transform.position.x > -2.5){
						transform.position-=PropertiesClass.paraWind*Time.deltaTime;
						}else{
							isRight=true;
						}			
					}
				}
		}
	}
	
	/* handles collision with cannonballs and Arrows
	 * creates animation for entity disintegration, TankExplosion
	 * updates score of Player 
	 * updates GUIText score of Para Entity
	 * updates soldier count of Player when the Tank is hit*/

	void OnTriggerEnter2D(Collider2D collider){
		// Matching by name prefix means instantiated clones such as "cannonball(Clone)" still
		// match.
		if (collider.name.StartsWith("cannonball") || collider.name.StartsWith("arrow")) {		
			Vector3 wordPosition=Camera.main.WorldToScreenPoint(transform.position);
			wordPosition.y=wordPosition.y/Screen.height;
			wordPosition.x=wordPosition.x/Screen.width;	
			GUIText newScorePopper = Instantiate(scorePopper,wordPosition,Quaternion.identity) as GUIText;		
			newScorePopper.text="+"+score;
			Instantiate (paraFire, transform.position, Quaternion.identity);
			Instantiate(deadSoldier, transform.position,Quaternion.identity);	
			if(PlayerPrefsX.GetBool("Sound",true) == true){	
				// Index 2 assumes the main camera holds at least three AudioSource components.
				audios[2].Play ();
			}		
			GameObject player=GameObject.FindWithTag ("Player");
			player.GetComponent<PlayerControl>().updateScore(score);	
			player.GetComponent<PlayerControl>().setBulletDestroyed(true);
			Destroy (collider.gameObject);	
			Destroy (gameObject);	
		}
		// Each tank contact counts one soldier; three end the game in PlayerControl.
		if (collider.name.StartsWith("Tank")) {	
			GameObject player=GameObject.FindWithTag ("Player");
			player.GetComponent<PlayerControl>().setSoldierCount();
			Instantiate (fire, transform.position, Quaternion.identity);
			Destroy (gameObject);	
		}
	}	
	
}
