/*
 * Runs the player's cannon and the tank-loss game over. Touches in LateUpdate aim while dragging
 * and fire on release, gated by ammo, pause flags and a reload timer that Update advances. Other
 * scripts push events in through the public methods: counted paras make Update request a bullet
 * pack, hits add score, and soldiers reaching the tank lower its health. Ammo, reload time, pause
 * flags and score live in PropertiesClass statics shared with those scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControl : MonoBehaviour {	
	public GameObject shot;
	
	private Vector3 origPosition;	
	private int soldierCount=0;//Counter for soldier population on Tank
	private int parasCount=0;//Counter for spawn of bulletPack
	private int score=0;

	private int maxSoldiers=3;//Soldiers on Tank before game over - capped at 3
	private int bulletsToAdd=25;//Default bullet assigner
	/// <summary>
	/// Update requests a pack once parasCount exceeds this, so with the default of 25 that happens
	/// on the 26th counted para.
	/// </summary>
	private int parasForBullet=25;//Assigns number of paras to fall for bulletPack object to spawn

	bool bulletSpawned=false;
	bool bulletDestroyed=true;
	private float reloadTimer;
	private bool rangerActivated;
	bool fireBullet=true;//left click control
	bool bulletLoaded=true;//Power PAck loading time checker
	bool moveNozzle;

	public Text scoreText;
	public Text bulletsText;

	public Slider tankHealthSlider;
	public Slider nozzleSlider;

	public GameObject bulletOverPanel;
	public AudioClip shotClip;
	public AudioSource[] audios;
	public bool tutorial;

	// Use this for initialization
	void Start () {
		reloadTimer = 0f;	
		origPosition=Camera.main.WorldToScreenPoint (transform.position);
		PropertiesClass.bullets = bulletsToAdd+10;bulletsText.text = PropertiesClass.bullets.ToString();			
		if(!tutorial){
				bulletOverPanel.SetActive(false);
		}
		// Undoes the freeze set when ammo runs out, since timeScale outlives scene loads.
		Time.timeScale = 1;
		audios=Camera.main.GetComponents<AudioSource>();
		// The music source always plays; the preference only mutes it.
		if(PlayerPrefsX.GetBool("Music",true) == true){	
			audios[0].volume = 1;	
		}else{
			audios[0].volume = 0;	
		}
		audios[0].Play ();	

		rangerActivated = false;
	}
	
	// Update is called once per frame
	void Update () {		
		// Greater-or-equal: two soldiers can reach the tank in the same frame.
		if(soldierCount >= maxSoldiers){
			PropertiesClass.score = score;
			PropertiesClass.gameOverReason = PropertiesClass.TANK_BLAST;
			GoogleMobileAdsScript.ShowBanner();
			Application.LoadLevel("GameOver");
		}		
		// bulletSpawned blocks further requests until addBullets clears it through setBulletSpawn.
		if (!bulletSpawned && parasCount>parasForBullet) {
			parasCount=0;
			SendMessage ("spawnBulletPack");
			bulletSpawned=true;
		}					
		if(Input.GetKeyUp(KeyCode.Escape)==true){
			Application.Quit();
		}		
		if(!bulletLoaded){	
			// The maximum is refreshed each frame because the spawner lowers bulletReloadTime
			// during play; with a reload time of 2, the cannon reloads about two seconds after a
			// shot.
			nozzleSlider.GetComponent<Slider>().maxValue = PropertiesClass.bulletReloadTime;
			reloadTimer += Time.deltaTime;
			nozzleSlider.GetComponent<Slider> ().value = reloadTimer;
			if(reloadTimer >= PropertiesClass.bulletReloadTime){
				bulletLoaded = true;
				reloadTimer = 0f;
			}
		}		
	}
	
	void LateUpdate(){	
		for (var i=0; i<Input.touchCount;i++) {			
			if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled){
				// The release point is read from Input.mousePosition; releases in the bottom tenth
				// of the screen, or any release while paused, never fire.
				if(Input.mousePosition.y > Screen.height/10 && !PropertiesClass.paused ){   
						// A pending pauseCancelled swallows one release, clearing the flag instead
						// of firing.
						if(!PropertiesClass.pauseCancelled){ 
								if(PropertiesClass.bullets>0){    			
								if(bulletLoaded){    				
										Instantiate(shot, transform.position, transform.rotation);
										if(PlayerPrefsX.GetBool("Sound",true) == true){	
											audios[1].Play ();	
										}
										PropertiesClass.bullets--;
										bulletsText.text=PropertiesClass.bullets.ToString();
										bulletLoaded=false;
								}
								}else{
										// With no ammo, the out-of-bullets panel waits until no
										// Bullet-tagged shot remains, then freezes time.
										GameObject[] bullets=GameObject.FindGameObjectsWithTag("Bullet");
										Debug.Log("bullets "+ bullets.Length);
										if(bullets.Length==0){
											Time.timeScale = 0;
											bulletOverPanel.SetActive(true);
										}
							}			
					}else{
							PropertiesClass.pauseCancelled=false;               
					}  			 			
				}
			}
			if (Input.GetTouch(i).phase == TouchPhase.Moved && !PropertiesClass.paused) {
				if(PropertiesClass.bullets >0){
					// The angle is measured from straight up at the cannon's screen point taken in
					// Start: a drag level with it and to the right gives atan2(d,0)=90, so z=-90;
					// the clamp keeps aim within 90 degrees of vertical.
					Vector3 diff=Input.mousePosition-origPosition;
					float rotZ = Mathf.Atan2(diff.x,diff.y)*Mathf.Rad2Deg;
					rotZ=Mathf.Clamp(rotZ,-90,90);
					transform.eulerAngles = new Vector3(0,0,-rotZ);
				}
			}
		}
	}
	public void setBulletDestroyed(bool destroyed){
		bulletDestroyed = destroyed;
	}
	
	public void setBulletSpawn() {
		bulletSpawned = false;
	}	
	
	public void setSoldierCount() {
		soldierCount++;		
		if(PlayerPrefsX.GetBool("Sound",true) == true){	
			audios[6].Play ();	
		}

		// Health shows soldiers left before game over, for example 3 - 1 = 2 after the first;
		// Update ends the game at zero.
		tankHealthSlider.GetComponent<Slider>().value = maxSoldiers - soldierCount;
	}

	public void addBullets() {
		setBulletSpawn ();
		PropertiesClass.bullets += bulletsToAdd;
		bulletsText.text = PropertiesClass.bullets.ToString ();
	}

	public void updateScore(int value) {		
		score += value;
		scoreText.text = "Score " + score.ToString ();
		PropertiesClass.score = score;
		// rangerActivated makes this grant happen at most once per PlayerControl instance.
		if (score > PropertiesClass.earthQuakeScore && !PropertiesClass.earthQuakeLoaded && !rangerActivated) {
			PropertiesClass.earthQuakeLoaded = true;
			rangerActivated = true;
		}
	}
	public void updateParaCount(){
		parasCount++;
	}
}
