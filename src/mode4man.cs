/*
 * Controls one moving character and the taps that speed up objects tagged "mode4man". A tap on
 * such an object plays "Take 002" over "Take 001", turns the man voice on and sets its
 * WanderMale_90 speed to 1.1. Once this object passes z 190 it returns to the slow animation,
 * voice off, speed 0.3, a y rotation of -90 and its start position. A listed car collision enables
 * driveScript.killman, saves the high score and stops time.
 */
using UnityEngine;
using UnityEngine.UI;

public class mode4man : MonoBehaviour {

	private bool GasOn;
	private float LastCarZ;
	
	
	void Start () {
		
	}
	void Update () {
		generatetraffic ();
		
		
		
		foreach (Touch touch in Input.touches) {
			
			if(touch.phase == TouchPhase.Began){
				
				
				
				// Each began touch casts from its own position.
				Ray ray = Camera.main.ScreenPointToRay(touch.position );
				RaycastHit hit;
				
				if(Physics.Raycast (ray, out hit)){
					if(hit.transform.gameObject.tag == "mode4man"){
						GameObject man = hit.transform.gameObject;
						WanderMale_90 player = man.GetComponent<WanderMale_90>();
						man.GetComponent<Animation>().Play ("Take 002");
						GameObject obj = GameObject.Find ("forSound");
						BGSound gm = obj.GetComponent<BGSound>();
						gm.manvoiceon();
						man.GetComponent<Animation>().Stop ("Take 001");
						// Tapping takes the speed from 0.3 to 1.1, about 3.7 times faster, until
						// the reset lowers it again.
						player.speed = 1.1f;
						
						
						
					}
				}
				
				
			}
		}
	}
	
	private void generatetraffic(){
		GameObject[] traffics = GameObject.FindGameObjectsWithTag("mode4man");
		
		foreach(GameObject traffic in traffics){
			// Reads this object's z; only this walker resets once it passes 190.
			LastCarZ = this.transform.position.z;
			if(LastCarZ > 190){
				GameObject man = this.gameObject;
				WanderMale_90 player = man.GetComponent<WanderMale_90>();
				man.GetComponent<Animation>().Stop ("Take 002");
				man.GetComponent<Animation>().Play ("Take 001");
				GameObject obj = GameObject.Find ("forSound");
				BGSound gm = obj.GetComponent<BGSound>();
				gm.manvoiceoff();
				player.speed = 0.3f;
				
				transform.rotation = Quaternion.Euler(0,-90,0);
				GasOn = false;
				transform.position = new Vector3(-12.57f,47.52f,156);
			}
		}
	}
	void OnCollisionEnter(Collision col){
		GameObject addobj = GameObject.Find ("forAdd");
		GoogleMobileAdsDemoScript admob = addobj.GetComponent<GoogleMobileAdsDemoScript>();
		admob.showI();
		GameObject maincam = GameObject.Find ("Main Camera");
		drive driveScript = maincam.GetComponent<drive>();
		timer scoretimer = maincam.GetComponent<timer>();
		
		// The car tags match the list in mode4girl, and both write to the same "highScore" key, so
		// either can raise it.
		if(col.gameObject.tag == "m4car90" || col.gameObject.tag == "m4car180" || col.gameObject.tag == "m4bus" || col.gameObject.tag == "m4car0" || col.gameObject.tag == "m4car_90"){
			
			driveScript.main.enabled = false;
			driveScript.killman.enabled = true;
			// The displayed score is scoretimer.a scaled by 100.
			int yourscore = scoretimer.a*100;
			driveScript.manyourscore.text = yourscore.ToString();
			float highscore2 = PlayerPrefs.GetFloat("highScore");
			if(highscore2< yourscore)
			{
				PlayerPrefs.SetFloat("highScore", yourscore);
			}
			float highscore1 = PlayerPrefs.GetFloat("highScore");
			driveScript.manhighscore.text = highscore1.ToString("0");
			
			
			// With timeScale 0, physics and deltaTime stop, but Update still runs and taps are
			// still read.
			Time.timeScale = 0;
			
		}
	}
	
}
