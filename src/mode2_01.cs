/*
 * Moves a vehicle forward along +z, started by tapping an object tagged "toontruck20". No flag
 * guards the tap, so every began touch that hits that tag sets the gas again and adds one to the
 * camera's counter. generatetraffic returns the vehicle to z 139 once it passes 159.5 and plays a
 * sound through "forSound". Collisions always request an ad, and they end the game only while the
 * vehicle is inside a "box1" trigger.
 */
using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;


public class mode2_01 : MonoBehaviour {



		public Rigidbody rb;

		private float MySpeed;

		public float MinSpeed;

		private float SpeedLimit;

		private bool GasOn;

		private float LastCarZ;
		private bool inBox = false;



		public ParticleSystem dhuvado;



		void Start () {

				// Start assigns MinSpeed after the Inspector values load, so any value set on the
				// public field is replaced by 2.
				MinSpeed = 2f;
				SpeedLimit = 150f;

		}





		void Update () {

				GameObject camobj = GameObject.Find ("Main Camera");

				drive modee = camobj.GetComponent <drive> ();
				generatetraffic();



				foreach (Touch touch in Input.touches) {
						// Each touch that begins this frame is tested, so two fingers on the
						// vehicle in one frame add two to modee.no.
						if (touch.phase == TouchPhase.Began) {


								// Casts from the touch being looked at.
								Ray ray = Camera.main.ScreenPointToRay(touch.position);
								RaycastHit hit;

								if (Physics.Raycast (ray, out hit)&& hit.transform.gameObject.tag == "toontruck20") {

										GameObject bg = GameObject.Find("forSound");
										BGSound bgs = bg.GetComponent<BGSound>();
										bgs.texi2play();

										GasOn = true;
										dhuvado.Play();

										modee.no +=1;

								}
						}
				}



				modee.aaa.text = modee.no.ToString ();



				MySpeed = rb.velocity.magnitude;



				if (GasOn || Input.GetKey ("up")) {
						// Per frame, speed grows by 0.9 percent while gas is set or the up key is
						// held.
						rb.velocity = rb.velocity * 1.009f;

		} else {
						// Releasing gas snaps the speed down to MinSpeed while keeping the
						// direction.
						rb.velocity = rb.velocity.normalized * MinSpeed;

				}



				Vector3 force = new Vector3 (0, 0, 10);
				rb.AddForce(force);

		}


		void generatetraffic(){

				GameObject[] carsMoving=GameObject.FindGameObjectsWithTag ("toontruck20");
				foreach (GameObject car in carsMoving) {

						LastCarZ= this.transform.position.z;

						// The vehicle resets only when it passes 159.5, and it comes back at 139
						// with identity rotation and the gas and smoke off.
						if (LastCarZ>159.5) {

								transform.rotation = Quaternion.Euler (0, 0, 0);
			
								GasOn = false;
								dhuvado.Stop();
								transform.position= new Vector3( -13.810f, 47.800f, 139); 

								GameObject bg = GameObject.Find("forSound");
								BGSound bgs = bg.GetComponent<BGSound>();
								// This needs an active object named "forSound"; GameObject.Find
								// returns null without one.
								bgs.texi1play();

						}

				}
		}



		void OnTriggerEnter(Collider other) {

				if (other.gameObject.tag == "box1") {
						inBox = true;
				}

		}




		void OnTriggerExit(Collider other) {
				if (other.gameObject.tag == "box1") {
						inBox = false;
				}
		}

		 void OnCollisionEnter(Collision col){

				GameObject forAdd = GameObject.Find("forAdd");
				GoogleMobileAdsDemoScript admob = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
				// The ad is requested on every contact, including ones outside the box.
				admob.showI ();



				if ( inBox==true) {

						GameObject cam_objj = GameObject.Find ("Main Camera");
						drive gameoverscript = cam_objj.GetComponent<drive> ();
						timer scoretimer = cam_objj.GetComponent<timer> ();

						// A hit outside box1, or with a tag not in this list, leaves the game
						// running.
						if (col.gameObject.tag == "toontruck90" || col.gameObject.tag == "toontruck_90" || col.gameObject.tag == "cartoon-90" || col.gameObject.tag == "cartoon90" || col.gameObject.tag == "toontruck180") {


								gameoverscript.main.enabled = false;
								gameoverscript.Gameover.enabled = true;


								int score = scoretimer.a * 100;



								Text Yourscore = gameoverscript.yourscore;



								Yourscore.text = score.ToString();



								// Example: stored 900 and score 600 keeps 900, so the panel shows
								// "900".
								float currenthighscore = PlayerPrefs.GetFloat("highScore");
								if(currenthighscore < score)
								{
										PlayerPrefs.SetFloat("highScore", score);
								}
								float currenthigh = PlayerPrefs.GetFloat("highScore");

								gameoverscript.highscore.text=currenthigh.ToString("0");



								// Freezing time here stops physics, so the vehicle stays where it
								// hit.
								Time.timeScale=0;

						}

				}
		}



}
