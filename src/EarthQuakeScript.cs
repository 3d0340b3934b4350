/*
 * Removes every object tagged Green, Yellow, Red, Blue or Multi when shake is called. For each one
 * it draws a line from this object to it, pops a +10 score text at its screen position, spawns its
 * deadSoldier and adds the points to the player. Each use spends one earthQuake count stored in
 * PlayerPrefs, or the PropertiesClass.earthQuakeLoaded flag when the count is zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EarthQuakeScript : MonoBehaviour {
	public GUIText scorePopper;
	private LineRenderer lineRenderer;
	public GameObject lineGameObject;
	private int paraScore=10;
	private int quakeScore=-500;
	public Text count;

	// Use this for initialization
	void Start () {
		count.text = PlayerPrefs.GetInt ("earthQuake").ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void shake(){
		int earthQuakeCount=PlayerPrefs.GetInt("earthQuake");
		// Stored counts are spent first, and the loaded flag is cleared only when the count is
		// already zero.
		if(earthQuakeCount>0 ||PropertiesClass.earthQuakeLoaded){
			GameObject playerObject =GameObject.FindWithTag("Player");
			GameObject[] greenObjects=GameObject.FindGameObjectsWithTag("Green");
			GameObject[] yellowObjects=GameObject.FindGameObjectsWithTag("Yellow");
			GameObject[] redObjects=GameObject.FindGameObjectsWithTag("Red");
			GameObject[] blueObjects=GameObject.FindGameObjectsWithTag("Blue");
			GameObject[] multiObjects=GameObject.FindGameObjectsWithTag("Multi");
			ArrayList paraList=new ArrayList();
			foreach(GameObject paraObject in greenObjects)
				paraList.Add(paraObject);
			foreach(GameObject paraObject in yellowObjects)
				paraList.Add (paraObject);
			foreach(GameObject paraObject in redObjects)
				paraList.Add (paraObject);
			foreach(GameObject paraObject in blueObjects)
				paraList.Add (paraObject);
			foreach(GameObject paraObject in multiObjects)
				paraList.Add (paraObject);
			foreach(GameObject paraObject in paraList) {
				GameObject line = Instantiate(lineGameObject,transform.position,Quaternion.identity) as GameObject;
				this.lineRenderer=line.GetComponent<LineRenderer>();
				this.lineRenderer.SetWidth(0.1f,0.1f);
				this.lineRenderer.SetVertexCount(2);
				this.lineRenderer.SetPosition(0,transform.position);
				this.lineRenderer.SetPosition(1,paraObject.transform.position);
				Vector3 onScreenPt = Camera.main.WorldToScreenPoint(paraObject.transform.position);
				// Dividing by the screen size turns pixel coordinates into the 0 to 1 range used
				// to place the GUIText. For example, x at 540 on a screen 1080 wide becomes 0.5.
				onScreenPt.y = onScreenPt.y/Screen.height;
				onScreenPt.x = onScreenPt.x/Screen.width;
				GUIText newScorePopper =Instantiate(scorePopper,onScreenPt,Quaternion.identity) as GUIText;
				newScorePopper.text="+"+paraScore;
				Instantiate(paraObject.GetComponent<ParaScript>().deadSoldier,paraObject.transform.position,Quaternion.identity);
				playerObject.GetComponent<PlayerControl>().updateScore(paraScore);
				Destroy(paraObject);
			}
			if(earthQuakeCount>0){
			
				earthQuakeCount--;
				PlayerPrefs.SetInt("earthQuake",earthQuakeCount);
				count.text=earthQuakeCount.ToString();
			}
			else{
				PropertiesClass.earthQuakeLoaded=false;
			}
		}
		else{
			// With no count and no flag, storeConnect is sent to this object's components. The
			// game is then marked paused with pauseCancelled cleared.
			SendMessage("storeConnect");
			PropertiesClass.paused= true;
			PropertiesClass.pauseCancelled=false;
		}
	}
}
