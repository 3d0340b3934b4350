/*
 * Drives the landing menu: plays music if enabled, shows the ad banner, quits on Escape, and
 * routes button clicks to other scenes.
 */
using UnityEngine;

public class LandingPageScript : MonoBehaviour {
	// Use this for initialization
	void Start () {				
		// Music is on unless the preference was stored as false.
		if (PlayerPrefsX.GetBool ("Music",true)) {
			audio.Play();			
		}
		GoogleMobileAdsScript.ShowBanner ();		

	}
		
	void Update(){
		if(Input.GetKeyUp(KeyCode.Escape)==true){
			Application.Quit();
		}
	}

	/* Controls loading of Game View */

	public void playClicked(){
		// The first Play click sets helpShown and opens Instructions instead; later clicks hide
		// the banner and start GamePlay.
		if (PlayerPrefsX.GetBool ("helpShown")) {
			GoogleMobileAdsScript.HideBanner(); 
			Application.LoadLevel ("GamePlay");		
		}else{
			PlayerPrefsX.SetBool("helpShown",true);			
			Application.LoadLevel ("Instructions");
		}
				
	}

	public void storeClicked(){
		Application.LoadLevel ("Store");
		Debug.Log("storeClicked");
	}

	/* Controls settings button */

	public void settingsClicked(){
		Debug.Log("settingsClicked");
		Application.LoadLevel ("settings");
	}
	/* Controls instruction button */
	public void instructions(){		
		Application.LoadLevel ("Instructions");		
	}
}	
