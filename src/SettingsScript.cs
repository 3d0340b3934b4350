/*
 * Settings screen that restores and toggles the saved Sound and Music flags. It keeps each pair of
 * on/off buttons showing the current state, and starts or stops this object's audio for music.
 */
using UnityEngine;

public class SettingsScript : MonoBehaviour {
    public GameObject soundOffBtn;
    public GameObject soundOnBtn;
    public GameObject musicOffBtn;
    public GameObject musicOnBtn;
	// Use this for initialization
	void Start () {
	    // True is passed as the default here, so a player with no saved choice sees both options
	    // on.
	    if(PlayerPrefsX.GetBool("Sound",true)){
            soundOffBtn.SetActive(false);
            soundOnBtn.SetActive(true);
        }else{
            soundOffBtn.SetActive(true);
            soundOnBtn.SetActive(false);
        }
        if(PlayerPrefsX.GetBool("Music",true)){
            musicOffBtn.SetActive(false);
            musicOnBtn.SetActive(true);
            audio.Play();
        }else{
            musicOffBtn.SetActive(true);
            musicOnBtn.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	    if (Input.GetKeyUp(KeyCode.Escape)) {
				Application.LoadLevel("LandingPage");
		}
	}
    /// <summary>
    /// Each toggle saves its flag at once, so the choice outlasts the scene; the sound toggles only
    /// store the flag and swap buttons.
    /// </summary>
    public void soundOff(){
        Debug.Log("soundOffs");
        PlayerPrefsX.SetBool("Sound",false);
        soundOffBtn.SetActive(true);
        soundOnBtn.SetActive(false);
    }
     public void musicOff(){
        Debug.Log("musicOff");
        PlayerPrefsX.SetBool("Music",false);
        musicOffBtn.SetActive(true);
        musicOnBtn.SetActive(false);
        audio.Stop();
    }
    public void soundOn(){
        Debug.Log("soundOn");
        PlayerPrefsX.SetBool("Sound",true);
        soundOffBtn.SetActive(false);
        soundOnBtn.SetActive(true);
    }
    /// <summary>
    /// Play restarts the clip, matching what Start does when the saved Music flag is true.
    /// </summary>
    public void musicOn(){
        Debug.Log("musicOn");
        PlayerPrefsX.SetBool("Music",true);
        musicOffBtn.SetActive(false);
        musicOnBtn.SetActive(true);
        audio.Play();
    }
    public void homeBtnClicked(){
    Application.LoadLevel("LandingPage");
    }
}
