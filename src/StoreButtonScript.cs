/*
 * Store screen that spends saved awards on bullet packs and earthquake packs, writing each new
 * balance to PlayerPrefs as soon as it changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreButtonScript : MonoBehaviour {
		public Text bulletBalance;
		public Text quakeBalance;
		public Text awardsBalance;
		public Button bulletBtn;
		public Button quakeBtn;
		private int bullets;
		private int awards;
		private int quakes;

		// Use this for initialization
		void Start () {
				bullets=PlayerPrefs.GetInt("bullet_pack");
				quakes = PlayerPrefs.GetInt("earthQuake");
				awards=PlayerPrefs.GetInt("currency_awards");
				bulletBalance.text=bullets.ToString();
				quakeBalance.text=quakes.ToString();
				awardsBalance.text=awards.ToString();
				checkForAwards();
		}
		/// <summary>
		/// Both buy buttons are disabled at zero awards, which keeps purchases from pushing the
		/// balance below zero; each purchase rechecks this.
		/// </summary>
		void checkForAwards(){
				if(awards>0){
						bulletBtn.interactable=true;
						quakeBtn.interactable=true;
				}else{
						bulletBtn.interactable=false;
						quakeBtn.interactable=false;
				}
		}
		// Update is called once per frame
		void Update () {
				if (Input.GetKeyUp (KeyCode.Escape)) {
						Application.LoadLevel ("LandingPage");
				}
		}
		public void buyBulletPack(){
				// A bullet purchase adds two packs for one award; e.g. 1 award and 4 packs become
				// 0 and 6, and the buttons then lock.
				bullets=bullets+2;
				awards--;
				bulletBalance.text=bullets.ToString();
				PlayerPrefs.SetInt("bullet_pack",bullets);
				awardsBalance.text=awards.ToString();
				PlayerPrefs.SetInt("currency_awards",awards);
				checkForAwards();
		}
		public void buyEarthQuakePack(){
				quakes=quakes+1;
				awards--;
				quakeBalance.text=quakes.ToString();
				PlayerPrefs.SetInt("earthQuake",quakes);
				awardsBalance.text=awards.ToString();
				PlayerPrefs.SetInt("currency_awards",awards);
				Debug.Log("quakes "+quakes);
				checkForAwards();
		}
		public void backButton(){
				Application.LoadLevel("LandingPage");
		}
}
