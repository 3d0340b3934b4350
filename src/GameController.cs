using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {	
	public GameObject[] paras;//Array of objects
	public GameObject[] giftparas;//Array of objects
	public GameObject bulletPack;	
	public GameObject dove;	
	public Vector3 spawnValues;//Spawning values for Paras
	public Vector3 doveSpawnValues;//Spawning value for Dove

	public float paraSpawnWait;//To control para spawn wait time
	public float giftSpawnWait;//To control para gift spawn wait time

	public float bulletSpawnWait;//To control bullet spawn wait time

	public float doveSpawnWait;//To control dove spawn wait time	

	bool giftSpawned=false;
	bool doveSpawned=false;

	bool reduceTimeWait = true;
	bool increaseWaitWind=true;
	
	public float paraWind;//For addon wind properties

	// Use this for initialization
	void Start () {		
		PropertiesClass.bulletReloadTime=2;//Each game starts from the first game's reload time
		StartCoroutine (SpawnParas());
		StartCoroutine (SpawnGifts());
		StartCoroutine (SpawnDove());
		StartCoroutine (ReduceTime());
		StartCoroutine (IncreaseWind());
		StartCoroutine (DoveWait());
		// Copied once at start, later IncreaseWind adds 0.05 to x every 30 seconds, so a starting
		// wind of 0.25 reaches 0.35 after one minute.
		PropertiesClass.paraWind=new Vector3(paraWind, 0,0);//Expose wind properties to game properties
	}

	/* 
	 * Spawn normal para
	*/

	IEnumerator SpawnParas(){		
		while (true) {			
			// Random.Range with ints excludes the upper bound, so every index of paras can be
			// picked; an empty array throws here.
			GameObject hazard =paras[Random.Range(0,paras.Length)];//Random para asset from array
			// Paras appear on a horizontal band from -spawnValues.x to +spawnValues.x at fixed
			// height and depth.
			Vector3 spawnPosition = new Vector3 (Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
			Quaternion spawnRotation = Quaternion.identity;
			Instantiate (hazard,spawnPosition,spawnRotation);
			updateParaCount();
			yield return new WaitForSeconds(paraSpawnWait);
		}
	}
	/// <summary>
	/// The first pass only sets the flag and waits 20 seconds, so the first gift appears 20 seconds
	/// after start.
	/// </summary>
	IEnumerator SpawnGifts(){		
		while (true) {			
			if(giftSpawned){
				GameObject gift =giftparas[Random.Range(0,giftparas.Length)];
				Vector3 spawnPosition = new Vector3 (Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
				Quaternion spawnRotation = Quaternion.identity;
				Instantiate (gift,spawnPosition,spawnRotation);
				updateParaCount();
				yield return new WaitForSeconds(giftSpawnWait);
			}else{
				giftSpawned=true;
				yield return new WaitForSeconds(20.0f);
			}
		}
	}

	/// <summary>
	/// Never started in Start; bullet packs come through spawnBulletPack instead.
	/// </summary>
	IEnumerator SpawnBullets(){
		while (true) {
			
			Vector3 spawnPosition = new Vector3 (Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
			Quaternion spawnRotation = Quaternion.identity;
			Instantiate (bulletPack,spawnPosition,spawnRotation);		
			updateParaCount();
			yield return new WaitForSeconds(bulletSpawnWait);
		}
	}	

	/* 
	 * Spawn Dove at wait
	 * */

	IEnumerator SpawnDove(){		
		while (true) {						
			if(doveSpawned){
				Quaternion spawnRotation = Quaternion.identity;
				// The upper bound is one unit above doveSpawnValues.y, so the range is not
				// symmetric around zero.
				Vector3 spawnPosition = new Vector3 (doveSpawnValues.x,Random.Range(-doveSpawnValues.y,doveSpawnValues.y+1.0f),doveSpawnValues.z);
				Instantiate (dove,spawnPosition,spawnRotation);				
				yield return new WaitForSeconds(doveSpawnWait);
			}else{
				doveSpawned=true;
				yield return new WaitForSeconds(15.0f);
			}
		}
	}	

	/* instantiate Bullet pack and updates parasCount */
	public void spawnBulletPack(){
		Vector3 spawnPosition = new Vector3 (Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
		Quaternion spawnRotation = Quaternion.identity;
		Instantiate (bulletPack,spawnPosition,spawnRotation);		
		updateParaCount();

	}

	/*Player Control script update to increase parasCount for BulletPack*/
	void updateParaCount(){
		// Assumes exactly one object tagged Player with a PlayerControl; otherwise this throws.
		GameObject player=GameObject.FindWithTag ("Player");
		player.GetComponent<PlayerControl>().updateParaCount();
	}

	//Reduces para spawn wait time after every 30 secs
	IEnumerator ReduceTime(){
		while (reduceTimeWait) {			
			if(paraSpawnWait >1.5f){			
				paraSpawnWait-=0.5f;
				PropertiesClass.bulletReloadTime-=0.25f;
				yield return new WaitForSeconds(30f);	
			}
			else{
				reduceTimeWait=false;
			}
		}

	}

	//Increases para wind flow every 30 secs
	IEnumerator IncreaseWind(){
		while (increaseWaitWind) {			
			PropertiesClass.paraWind.x+=0.05f;
			yield return new WaitForSeconds(30f);	
		}
		
	}
	
	//Reduces dove spawn wait time every 30 secs down to 15 secs
	IEnumerator DoveWait(){
		while (doveSpawnWait>15f) {			
			doveSpawnWait--;			
			yield return new WaitForSeconds(30f);	
		}
	}
}
