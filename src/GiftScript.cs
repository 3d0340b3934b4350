using UnityEngine;
using System.Collections;

/// <summary>
/// A falling bonus crate: when shot it pops every para of its colour tag, or for a multi gift every
/// para within radius.
/// </summary>
public class GiftScript : MonoBehaviour {
	public string color;//Color of the para
	public GUIText scorePopper;//GUIText of UI to pop the score of para popped
	public bool multi;//Color blast game property
	public GUIText colorBlast;
	private LineRenderer lineRenderer;//Renderer to draw line for color blast
	public GameObject lineGameObject;//GameObject Prefab for line
	private GameObject circle;//GameObject Prefab for Shield
	public bool isTutorial;//Bool ture for tutorial page
	public AudioSource[] audios;//Array of audios, available from mainCamera

	public Vector3 gravity=new Vector3(0,-0.5f,0);//Gravity vector for para
	public Vector3 rightWind=new Vector3(0.25f,0,0);//Right wind vector
	bool isRight=true;//Defines the state of para to move left or right -sync with idle state animation
	float radius=2.0f;//Blast radius for multi gift
	int score=50;//GiftScore
	int paraScore=10;//ParaScore popped by gift blast
	
	// Use this for initialization
	void Start () {	
		// Starts drifting toward the centre side: objects left of zero drift right first.
		if (transform.position.x < 0f) {
						isRight = true;
				} else {
						isRight = false;
				}
		audios=Camera.main.GetComponents<AudioSource>();
	}
		
	
	void Update(){
		// Leaving the view destroys the gift outside tutorials; IsVisibleFrom is a project
		// extension, not a Renderer member.
		if(!GetComponent<Renderer>().IsVisibleFrom(Camera.main) && !isTutorial){
			Destroy(gameObject);
		}
	}
	// Update is called once per frame
	void FixedUpdate () {

		transform.position+=gravity*Time.deltaTime;
		if(!isTutorial){				
			if (isRight){
				// Reverses drift at x = ±2.5, giving a side to side sway between those bounds.
				if(transform.position.x <2.5){	
					transform.position+=rightWind*Time.deltaTime;
				}else{
					isRight=false;
				}
			}
			else{
				if(transform.position.x > -2.5){
					transform.position-=rightWind*Time.deltaTime;
				}else{
					isRight=true;
				}			
			}
		}
	}

	/* handles collision with cannonBalls
	 * pops paras of the same color with a line effect, or paras within radius for multi gift
	 * updates score of Player 
	 * updates GUIText score of Para Entity */

	void OnTriggerEnter2D(Collider2D collider){		
		if (collider.name.StartsWith("cannonball")) {		
			Vector3 wordPosition=Camera.main.WorldToScreenPoint(transform.position);
			// Screen coordinates are divided by screen size because GUIText positions are in 0..1
			// viewport units.
			wordPosition.y=wordPosition.y/Screen.height;
			wordPosition.x=wordPosition.x/Screen.width;	
			GUIText newScorePopper = Instantiate(scorePopper,wordPosition,Quaternion.identity) as GUIText;		
			newScorePopper.text="+"+score;
			GameObject player=GameObject.FindWithTag ("Player");
			player.GetComponent<PlayerControl>().updateScore(score);	
			player.GetComponent<PlayerControl>().setBulletDestroyed(true);
			if(!multi){
				if(PlayerPrefsX.GetBool("Sound",true) == true){	
					// Index 4 assumes the main camera has at least five AudioSource components.
					audios[4].Play ();
				}
				// color must be a defined tag; the tag search returns only active objects.
				GameObject[] clrParas= GameObject.FindGameObjectsWithTag(color);
				if(clrParas.Length>0){
					// Each para of the colour gets a line from the gift, its own +10 popup, a dead
					// soldier and 10 points.
					foreach (GameObject clrpara in clrParas){
						GameObject line = Instantiate(lineGameObject,transform.position,Quaternion.identity) as GameObject;
						lineRenderer=line.GetComponent<LineRenderer>();
						lineRenderer.SetWidth(0.1f,0.1f);
						lineRenderer.SetVertexCount(2);	
						lineRenderer.SetPosition(0,transform.position);	
						lineRenderer.SetPosition(1,clrpara.transform.position);	
						Vector3 wordPositions=Camera.main.WorldToScreenPoint(clrpara.transform.position);
						wordPositions.y=wordPositions.y/Screen.height;
						wordPositions.x=wordPositions.x/Screen.width;	
						GUIText scoresPopper = Instantiate(scorePopper,wordPositions,Quaternion.identity) as GUIText;		
						scoresPopper.text="+"+paraScore;
						ParaScript pscript= clrpara.GetComponent<ParaScript>();			
						Instantiate(pscript.deadSoldier, clrpara.transform.position,Quaternion.identity);	
						player.GetComponent<PlayerControl>().updateScore(paraScore);
						Destroy(clrpara);
					}
				}				
				
			}else{
				if(PlayerPrefsX.GetBool("Sound",true) == true){	
					audios[4].Play ();
				}
				
				GameObject[] greenParas= GameObject.FindGameObjectsWithTag("Green");
				GameObject[] yellowParas= GameObject.FindGameObjectsWithTag("Yellow");
				GameObject[] redParas= GameObject.FindGameObjectsWithTag("Red");
				GameObject[] blueParas= GameObject.FindGameObjectsWithTag("Blue");
				GameObject[] multiParas= GameObject.FindGameObjectsWithTag("Multi");	
				// A para carries one tag, so these five searches add no object twice.
				System.Collections.ArrayList boomParas =new System.Collections.ArrayList();			
				GameObject circle = Instantiate(lineGameObject,transform.position,Quaternion.identity)as GameObject;	
				foreach(GameObject b in greenParas){
					// Strict less-than: a para exactly 2.0 units away is not popped.
					if(Vector3.Distance(transform.position,b.transform.position)<radius){
						boomParas.Add(b);
					}
				}
				foreach(GameObject b in yellowParas){
					if(Vector3.Distance(transform.position,b.transform.position)<radius){
						boomParas.Add(b);
					}
				}
				foreach(GameObject b in redParas){
					if(Vector3.Distance(transform.position,b.transform.position)<radius){
						boomParas.Add(b);
					}
				}
				foreach(GameObject b in blueParas){
					if(Vector3.Distance(transform.position,b.transform.position)<radius){
						boomParas.Add(b);
					}
				}
				foreach(GameObject b in multiParas){
					if(Vector3.Distance(transform.position,b.transform.position)<radius){
						boomParas.Add(b);
					}
				}
				foreach(GameObject boomed in boomParas){
					ParaScript pscript= boomed.GetComponent<ParaScript>();	
					Vector3 wordPosition2=Camera.main.WorldToScreenPoint(boomed.transform.position);
					wordPosition2.y=wordPosition2.y/Screen.height;
					wordPosition2.x=wordPosition2.x/Screen.width;	
					GUIText scoresPopper = Instantiate(scorePopper,wordPosition2,Quaternion.identity) as GUIText;		
					scoresPopper.text="+"+paraScore;
					Instantiate(pscript.deadSoldier, boomed.transform.position,Quaternion.identity);	
					player.GetComponent<PlayerControl>().updateScore(paraScore);
					Destroy(boomed);
				}
												
			}	
			
			// The gift and the ball are removed only after all scoring so positions used above
			// stay valid.
			Destroy (gameObject);	
			Destroy(collider.gameObject);
		}
		
	}
}
