/*
 * Moves the object by speed each physics step and ends the game when a collider whose name starts
 * with cannonball enters its trigger. Audio sources from the main camera are played and stopped
 * only when the Sound preference is on.
 */
using UnityEngine;

public class DoveScript : MonoBehaviour {
	public Vector3 speed = new Vector3(0.5f,0,0);

	private bool destroyed;

	public AudioSource[] audios;

	/// <summary>
	/// Stays false until the first step in which the object is seen. This lets it travel in from
	/// off screen, and it is destroyed only after it has been seen and then leaves the view.
	/// </summary>
	private bool visible =false;

	// Use this for initialization
	void Start () {
		audios = Camera.main.GetComponents<AudioSource>();
		if(PlayerPrefsX.GetBool("Sound",true))
			audios[7].Play ();

	}
	
	// Update is called once per frame
	void Update () {

	}

	void FixedUpdate(){
		if (GetComponent<Renderer>().IsVisibleFrom(Camera.main)) {
			transform.position += speed * Time.deltaTime;
			visible=true;
		}else if(!visible)
			transform.position += speed * Time.deltaTime;
		else{
			if(PlayerPrefsX.GetBool("Sound",true))
				audios[7].Stop ();
			Destroy(gameObject);		
		}

	}

	void OnTriggerEnter2D(Collider2D collider) {
		if(collider.name.StartsWith("cannonball")){	
			if(PlayerPrefsX.GetBool("Sound",true))
				audios[8].Play();
			PropertiesClass.gameOverReason=PropertiesClass.DOVE_HIT;
			GoogleMobileAdsScript.ShowBanner();
			Application.LoadLevel("GameOver");
			}
	}
}
