/*
 * Moves a falling bullet pickup that drifts side to side, and handles its two endings: leaving the
 * camera view, which tells the player to spawn another, or being hit by a cannon shot, which
 * awards points, refills bullets and plays effects. In tutorial mode the sideways drift and the
 * off-screen removal are both skipped.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour {
	
	public GUIText scorePopper;
	public bool isTutorial = false;
	public AudioSource[] audios;
	public GameObject bulletForAnim;

	public Vector3 gravity = new Vector3(0, -0.5f, 0);
	private int score = 100;
	public Vector3 rightWind= new Vector3(0.2f, 0, 0);
	private bool isRight = true;

	/// <summary>
	/// A bullet spawned left of x = 0 starts drifting right; otherwise it starts drifting left.
	/// </summary>
	void Start () {
		if(transform.position.x < 0) {
			isRight = true;
		} else {
			isRight = false;
		}
		audios = Camera.main.GetComponents<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!GetComponent<Renderer>().IsVisibleFrom(Camera.main) && !isTutorial){
			GameObject player = GameObject.FindWithTag("Player");
			player.GetComponent<PlayerControl>().setBulletSpawn();
			Destroy( gameObject );
		}
	}

	
	/// <summary>
	/// The drift bounces between x = -2.5 and 2.5: once past a bound the direction flips, and the
	/// next step moves back.
	/// </summary>
	void FixedUpdate (){
		transform.position += gravity * Time.deltaTime;
		if(!isTutorial)
		{		
			if(isRight) {
				if(transform.position.x < 2.5f) {
					transform.position += rightWind * Time.deltaTime;
				} else {
					isRight = false;
				}
			} else {
				if(transform.position.x > -2.5f) {
					transform.position -= rightWind * Time.deltaTime;
				} else {
					isRight = true;
				}
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D collider) {
		if(collider.name.StartsWith("cannon")) {
			Vector3 positionOnScreen = Camera.main.WorldToScreenPoint(transform.position);
			// GUIText positions are viewport fractions, so pixels are divided by the screen size;
			// on an 800-pixel-wide screen, x = 400 becomes 0.5.
			positionOnScreen.y = positionOnScreen.y /Screen.height ;
			positionOnScreen.x = positionOnScreen.x /Screen.width;
			GUIText messageEffect = Instantiate(scorePopper, positionOnScreen, Quaternion.identity) as GUIText;
			messageEffect.text = "+" + score;
			GameObject player = GameObject.FindWithTag("Player");
			player.GetComponent<PlayerControl>().updateScore(score);
			player.GetComponent<PlayerControl>().addBullets();
			player.GetComponent<PlayerControl>().setBulletDestroyed(true);
			if (PlayerPrefsX.GetBool("Sound", true))
			{
				// Needs at least four AudioSources on the main camera.
				audios[3].Play();
			}
			BulletAdding(transform);
			Destroy( gameObject );
			Destroy( collider.gameObject );
		}
	}
	
	void BulletAdding(Transform startPosition)
	{
		Instantiate(bulletForAnim,startPosition.position,Quaternion.identity);
		Instantiate(bulletForAnim,(new Vector3(startPosition.position.x-.2f,startPosition.position.y-.2f,startPosition.position.z)),Quaternion.identity);
		Instantiate(bulletForAnim,(new Vector3(startPosition.position.x-.4f,startPosition.position.y-.4f,startPosition.position.z)),Quaternion.identity);
	}
}
