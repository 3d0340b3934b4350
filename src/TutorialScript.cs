using UnityEngine;

public class TutorialScript : MonoBehaviour {

    	private bool messageShown;
		public GameObject messageImage;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
       // Pauses once, when this object first drops below y = 4. Update still runs at timeScale 0,
       // so a click can resume play.
       if(transform.position.y<4 && !messageShown){
         Time.timeScale=0;
         messageImage.SetActive(true);
         messageShown=true;
       } 
       // messageShown stays true, so the pause never repeats.
       if(messageShown && Input.GetMouseButtonDown(0)){
            Time.timeScale=1;
            messageImage.SetActive(false);
       }
	}
}
