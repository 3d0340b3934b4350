/*
 * Back button handler that returns from the instructions screen to the landing page.
 */
using UnityEngine;

public class InstructionsScript : MonoBehaviour {

	public void back(){
		Application.LoadLevel ("LandingPage");
	}
}
