/*
 * Handles the gameplay screen's buttons: pause, resume, restart, home, the bullets-over dialog and
 * the in-game store. Inventory is kept in PlayerPrefs under "bullet_pack", "earthQuake" and
 * "currency_awards", and the methods reread or write it before refreshing the balance texts.
 * Time.timeScale 0 freezes play while paused or in the store, and the static PropertiesClass flags
 * paused and pauseCancelled let other code know when a pause has ended.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour {

	public GameObject pause;
	public GameObject pausePanel;
	public Button bulletPackBtn;
	public GameObject bulletOverPanel;
	public GameObject gamePlayObject;
	public GameObject storeObject;
	public Text bulletBalanceStore;
	public Text quakeBalanceStore;
	public Text awardsBalanceStore;
	public Text rangerBalance;
	public Text bulletPackBalance;
	
	private int awards;
	private int quakes;
	private int bulletPackCount;
	
	// Use this for initialization
	void Start () {
		// The bullet-pack button is interactable only while at least one pack is owned.
		bulletPackCount = PlayerPrefs.GetInt("bullet_pack");
		
		if(bulletPackCount > 0) {
			bulletPackBtn.interactable = true;
		} else {
			bulletPackBtn.interactable = false;
		}
		updateBalances();
	}
	
	// Update is called once per frame
	void Update () {
	}


	public void homeBtn(){
		Time.timeScale = 1;
		PropertiesClass.paused = false;
		Application.LoadLevel("LandingPage");
	}

	public void pauseBtn(){
		Time.timeScale = 0;
		pause.SetActive(false);
		pausePanel.SetActive(true);
		PropertiesClass.paused = true;
	}

	public void restartBtn() {
		Application.LoadLevel("GamePlay");
		PropertiesClass.paused = false;
	}
	
	public void resumeBtn() {
		Time.timeScale = 1;
		pause.SetActive(true);
		pausePanel.SetActive(false);
		PropertiesClass.paused = false;
		// pauseCancelled marks that a pause has just ended, for code that reads PropertiesClass.
		PropertiesClass.pauseCancelled = true;
	}

	public void cancelBtn() {
		Time.timeScale = 1;
		PropertiesClass.gameOverReason = PropertiesClass.BULLETS_OVER;
		GoogleMobileAdsScript.ShowBanner();
		Application.LoadLevel("GameOver");
	}

	public void storeConnect() {
		Time.timeScale = 0;
		PropertiesClass.store = true;
		
		updateBalances();	
		
		storeObject.SetActive(true);
		gamePlayObject.SetActive(false);
	}
	
	/// <summary>
	/// The store and gameplay views show the same counts in separate texts, so both are refreshed
	/// together.
	/// </summary>
	private void updateBalances() {
		bulletPackCount = PlayerPrefs.GetInt("bullet_pack");
		quakes = PlayerPrefs.GetInt("earthQuake");
		awards = PlayerPrefs.GetInt("currency_awards");
		
		bulletBalanceStore.text = bulletPackCount.ToString();
		quakeBalanceStore.text = quakes.ToString();
		awardsBalanceStore.text = awards.ToString();
		bulletPackBalance.text = bulletPackCount.ToString();
		rangerBalance.text = quakes.ToString();
	}
	
	public void useBulletPack() {
		// Works from the count held in bulletPackCount rather than rereading PlayerPrefs.
		bulletPackCount--;
		
		PlayerPrefs.SetInt("bullet_pack", bulletPackCount);
		
		if(bulletPackCount > 0) {
			bulletPackBtn.interactable = true;
		} else {
			bulletPackBtn.interactable = false;
		}
		
		GameObject player = GameObject.FindWithTag("Player");
		player.GetComponent<PlayerControl>().addBullets();
		
		Time.timeScale = 1;
		bulletOverPanel.SetActive(false);
		bulletPackBalance.text = bulletPackCount.ToString();
	}

	public void backButton() {
		updateBalances();
		
		storeObject.SetActive(false);
		
		gamePlayObject.SetActive(true);
		
		bulletPackCount = PlayerPrefs.GetInt("bullet_pack");
		
		if(bulletPackCount > 0) {
			bulletPackBtn.interactable = true;
		} else {
			bulletPackBtn.interactable = false;
		}
		
		rangerBalance.text = quakes.ToString();
		bulletPackBalance.text = bulletPackCount.ToString();
		
		
		// A store visit flagged as paused, as useBulletPackClicked sets when no packs are left, is
		// the case that restores the pause button and resumes time here.
		if(PropertiesClass.paused) {
			pause.SetActive(true);
			pausePanel.SetActive(false);
			PropertiesClass.paused = false;
			PropertiesClass.pauseCancelled = true;
			Time.timeScale = 1;
		}
	}
	
	public void useBulletPackClicked() {
		bulletPackCount = PlayerPrefs.GetInt("bullet_pack");
		
		// Example: with one pack, the count drops to 0, is saved, the button is disabled and the
		// player gets bullets; with none, the store opens instead.
		if(bulletPackCount > 0) {
			bulletPackCount--;
			
			PlayerPrefs.SetInt("bullet_pack", bulletPackCount);
			
			if(bulletPackCount > 0) {
				bulletPackBtn.interactable = true;
			} else {
				bulletPackBtn.interactable = false;
			}
			
			GameObject player = GameObject.FindWithTag("Player");
			player.GetComponent<PlayerControl>().addBullets();
			
			bulletPackBalance.text = bulletPackCount.ToString();
		} else {
			storeConnect();
			// Marked as paused so that backButton later resumes the game; pauseCancelled false
			// means the pause is still in effect.
			PropertiesClass.paused = true;
			PropertiesClass.pauseCancelled = false;
		}
	}
}
