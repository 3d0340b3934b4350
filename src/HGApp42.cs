/*
 * Shows a leaderboard of up to five top players fetched from App42, plus the locally saved score.
 * Start clears the connection error and requests the rankings; the App42 callbacks later store the
 * list and raise APP42_DATA_READY, which Update polls each frame, renders once and then clears.
 * RankerProfile carries each player's id, name and score between those callbacks and this screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LeaderBoardList : MonoBehaviour {

	public Image highScore;
	public Sprite topScore1;
	public Sprite topScore2;
	public GameObject fbConnect;
	public GameObject scorelistGameObject;
	public Text name1;
	public Text score1; 
	public Text name2;
	public Text score2; 
	public Text name3;
	public Text score3; 
	public Text name4;
	public Text score4; 
	public Text name5;
	public Text score5; 
	public Text myScoreText;
	public Text loadingText; 
	private bool friendsScore = true;
	private bool showLoadingText = true;
	void Start () {
		Debug.Log("leaderboardlist");
		PropertiesClass.CONNECTION_ERROR = false;
		App42Integration.getTopRankers();
		
		// A stored Facebook user id hides the connect button.
		if(!string.Empty.Equals(PlayerPrefs.GetString(PropertiesClass.FB_USER_ID))) {
			fbConnect.SetActive(false);
			showLoadingText = true;
		} else {
			fbConnect.SetActive(true);
		}
		
		loadingText.text = "Connecting to server...";
		myScoreText.text = "Me :" + PlayerPrefs.GetInt("Score");
	}
	
	  public void connectToFacebook(){
		// Relies on a component on this GameObject that has a Login method to do the Facebook
		// sign-in.
		SendMessage ("Login");
		fbConnect.SetActive(false);
		showLoadingText = true;
	}
	
	public void Update() {
		if(PropertiesClass.APP42_DATA_READY) {
			loadingText.text = string.Empty;
			showLoadingText = false;
			highScore.sprite = topScore1;
			
			IList<RankerProfile> scores = App42Constants.topRankers;
			showScores(scores);
			// Clearing the flag keeps the list from being redrawn every frame until the next
			// response arrives.
			PropertiesClass.APP42_DATA_READY = false;
			// An error still reaches this point because failed callbacks also raise the ready
			// flag, so the error message replaces the loading text.
			if(PropertiesClass.CONNECTION_ERROR) {
				loadingText.text = "Please check your internet connection";
				highScore.sprite = topScore2;
			} else {
				scorelistGameObject.SetActive(true);
			}
		} else {
			if(showLoadingText) {
				loadingText.text = "Connecting to server...";
				highScore.sprite = topScore2;
				scorelistGameObject.SetActive(false);
			}
		}
	}
	
	public void showScores(IList<RankerProfile> list) {
		if(list != null) {
			Debug.Log ("highScores " + list.Count);
			// Only indexes 0 to 4 fill slots; longer lists are cut off, and shorter ones leave the
			// remaining slots as they were.
			for (int i = 0; i < list.Count; i++) { 
				switch(i) {
				case 0:
					name1.text = list[i].name;
					score1.text = list[i].score.ToString();
					break;
				case 1:
					name2.text = list[i].name;
					score2.text = list[i].score.ToString();
					break;
				case 2:
					name3.text = list[i].name;
					score3.text = list[i].score.ToString();
					break;
				case 3:
					name4.text = list[i].name;
					score4.text = list[i].score.ToString();
					break;
				case 4:
					Debug.Log ("case 0");
					name5.text = list[i].name;
					score5.text = list[i].score.ToString();
					Debug.Log ("text is " + name5.text);
					break;
				}
			}
		}
	}
	
}


public class RankerProfile
{
	
	public string id {
		get;
		set;
	}
	
	
	public string name {
		get;
		set;
	}
	
	
	public double score {
		get;
		set;
	}
}
