/*
 * Controls one moving character and the taps that speed up objects tagged "mode4girl". A tap on
 * such an object switches it from "Take 001" to "Take 002", turns the girl voice on and sets its
 * Wandergirl2 speed to 1.4. Once this object passes z 175 it gets the slow animation, voice off,
 * speed 0.5 and its start position back. A collision with a listed car tag enables
 * driveScript.killman, saves the high score and stops time.
 */
using UnityEngine;
using UnityEngine.UI;

public class mode4girl : MonoBehaviour {

	private bool GasOn;
	private float LastCarZ;

	void Start () {
		
	}
	void Update () {
		generatetraffic ();

		
		
		foreach (Touch touch in Input.touches) {
			
			if(touch.phase == TouchPhase.Began){
				
				
				
				// The ray is cast from the touch that began, whichever finger it is.
				Ray ray = Camera.main.ScreenPointToRay(touch.position );
				RaycastHit hit;
				
				if(Physics.Raycast (ray, out hit)){
					if(hit.transform.gameObject.tag == "mode4girl"){
						// The change goes to the object hit, not this one, so every instance of
						// this script in the scene applies it again for the same tap.
						GameObject girl = hit.transform.gameObject;
						Wandergirl2 player = girl.GetComponent<Wandergirl2>();
						girl.GetComponent<Animation>().Play ("Take 002");
						GameObject obj = GameObject.Find ("forSound");
						BGSound gm = obj.GetComponent<BGSound>();
						gm.girlvoiceon();
						girl.GetComponent<Animation>().Stop ("Take 001");
						player.speed = 1.4f;


						
						
					}
				}
				
				
			}
		}
	}
	
	private void generatetraffic(){
		GameObject[] traffics = GameObject.FindGameObjectsWithTag("mode4girl");
		
		foreach(GameObject traffic in traffics){
			// The check uses this object's z, and only this walker is reset once it passes 175.
			LastCarZ = this.transform.position.z;
			if(LastCarZ > 175){
				GameObject girl = this.gameObject;
				Wandergirl2 player = girl.GetComponent<Wandergirl2>();

				girl.GetComponent<Animation>().Stop ("Take 002");
				girl.GetComponent<Animation>().Play ("Take 001");
				GameObject obj = GameObject.Find ("forSound");
				BGSound gm = obj.GetComponent<BGSound>();
				gm.girlvoiceoff();
				player.speed = 0.5f;

				transform.rotation = Quaternion.Euler(0,0,0);
				GasOn = false;
				transform.position = new Vector3(-16.23f,47.54f,155);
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
		
		// There is no "box2" check here: a hit by a listed car anywhere ends the round, while
		// showI runs on any collision.
		if(col.gameObject.tag == "m4car90" || col.gameObject.tag == "m4car180" || col.gameObject.tag == "m4bus" || col.gameObject.tag == "m4car0" || col.gameObject.tag == "m4car_90"){
			
			driveScript.main.enabled = false;
			driveScript.killman.enabled = true;
			// Score is scoretimer.a times 100, so an a of 7 shows 700.
			int yourscore = scoretimer.a*100;
			driveScript.manyourscore.text = yourscore.ToString();
			float highscore2 = PlayerPrefs.GetFloat("highScore");
			if(highscore2< yourscore)
			{
				PlayerPrefs.SetFloat("highScore", yourscore);
			}
			float highscore1 = PlayerPrefs.GetFloat("highScore");
			driveScript.manhighscore.text = highscore1.ToString("0");
			
			
			Time.timeScale = 0;
			
		}
	}

}
