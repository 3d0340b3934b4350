/*
 * Builds the game-over screen from the finished run's values in PropertiesClass. Start runs once
 * on scene load: it shows the score, turns score plus a bullet bonus into awards, updates the
 * saved best score and award balance in PlayerPrefs, and picks the end image and a random hint.
 * The buttons then show an interstitial ad before loading another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class ScoreScript : MonoBehaviour {
		public Text score;
		public Text awards;
		public Text totalAwards;
		public Text bulletPack;
		public Text totalScore;

		public GameObject blastImage;
		public GameObject doveImage;
		public GameObject bulletsImage;
		public GameObject highScoreImage;

		public Image hintImage;
		public Sprite hintSprite1;
		public Sprite hintSprite2;
		public Sprite hintSprite3;

		private InterstitialAd interstitial;

		// Use this for initialization
		void Start () {
				GoogleMobileAdsInterstitialScript.RequestInterstitial();
				score.text=PropertiesClass.score.ToString();
				// Every 2000 points of score plus five per remaining bullet earn one award, using
				// integer division; e.g. score 3500 with 100 bullets gives 4000, which yields 2.
				int totalAward = (PropertiesClass.score+(PropertiesClass.bullets*5))/2000;
				int tempAward = PlayerPrefs.GetInt("currency_awards")+totalAward;
				int totScore = PropertiesClass.score+(PropertiesClass.bullets*5);
				totalScore.text=totScore.ToString();
				if(PlayerPrefs.GetInt("Score")<totScore){
						PlayerPrefs.SetInt("Score",totScore);
						highScoreImage.SetActive(true);
						// A new best score earns one extra award, added both to this run's shown
						// gain and to the running balance.
						totalAward=totalAward+1;
						tempAward = tempAward+1;
						Debug.Log("user id is "+FB.UserId);
				}else{
						highScoreImage.SetActive(false);
				}
				// The stored best score, not this run's total, is submitted when a Facebook user
				// id is present.
				if(!string.Empty.Equals(FB.UserId)){
						App42Integration.saveScore(PlayerPrefs.GetInt("Score"));
				}
				// Only the stored balance is capped at MAX_AWARDS; the '+' gain text keeps the
				// uncapped count.
				if(tempAward>PropertiesClass.MAX_AWARDS){
						tempAward = PropertiesClass.MAX_AWARDS;
				}
				awards.text="+"+totalAward.ToString();
				totalAwards.text=tempAward.ToString();
				PlayerPrefs.SetInt("currency_awards",tempAward);

				if(PropertiesClass.gameOverReason.Equals(PropertiesClass.DOVE_HIT)){
						blastImage.SetActive(false);
						doveImage.SetActive(true);
						bulletsImage.SetActive(false);

				}else if(PropertiesClass.gameOverReason.Equals(PropertiesClass.BULLETS_OVER)){
						blastImage.SetActive(false);
						doveImage.SetActive(false);
						bulletsImage.SetActive(true);
				}else{
						blastImage.SetActive(true);
						doveImage.SetActive(false);
						bulletsImage.SetActive(false);
				}
				bulletPack.text=PropertiesClass.bullets.ToString()+" X 5 ";
				HintMsg ();
		}
		void HintMsg () {
				// The integer overload of Range excludes its upper bound, so this yields 1, 2 or
				// 3, one per hint sprite.
				int rndm = Random.Range(1,4);
				switch (rndm) {
				case 1:  
						hintImage.sprite=hintSprite1;
						break;
				case 2:  
						hintImage.sprite=hintSprite2;
						break;
				case 3:  
						hintImage.sprite=hintSprite3;
						break;
				}
		}
		void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.LoadLevel ("LandingPage");
		}
		}
		public void homeBtn(){
		    GoogleMobileAdsInterstitialScript.ShowInterstitial();
				Application.LoadLevel("LandingPage");
		}
		public void restartBtn(){
		    GoogleMobileAdsInterstitialScript.ShowInterstitial();
		    GoogleMobileAdsScript.HideBanner();
				Application.LoadLevel("GamePlay");
		}
		public void postToFacebook(){
				SendMessage("postScore",PropertiesClass.score);
		}
	
}
