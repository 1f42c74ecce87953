/*
 * Drives a vehicle forward along +z in the "box3" layout, started by tapping an object tagged
 * "m3bus". p stays 1 from the tap until generatetraffic returns the vehicle to z 153 once z passes
 * 180, which also plays the horn. The trigger callbacks track presence in a "box3" volume. There,
 * a collision with the listed "m3" traffic tags shows the game-over panel, stores the high score
 * and pauses time.
 */
using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;


public class mode3_0 : MonoBehaviour {



		public Rigidbody rb;

		private float MySpeed;

		public float MinSpeed;

		private float SpeedLimit;

		private bool GasOn;

		private float LastCarZ;
		private bool inBox = false;
		public int p;

		public ParticleSystem dhuvado;





		private void Start () {

				MinSpeed = 2f;
				SpeedLimit = 150f;

				// Stopping the smoke here means it plays only between an accepted tap and the
				// reset.
				dhuvado.Stop();

		}


		private void Update () {

				GameObject camobj = GameObject.Find ("Main Camera");

				drive modee = camobj.GetComponent <drive> ();
				generatetraffic();



				foreach (Touch touch in Input.touches) {


						// Taps are ignored while p is 1, so the counter rises once per run.
						if (p == 0) {


								if (touch.phase == TouchPhase.Began) {


										Ray ray = Camera.main.ScreenPointToRay(touch.position);
										RaycastHit hit;

										// Any object tagged "m3bus" answers the tap, since only
										// the tag is compared.
										if (Physics.Raycast (ray, out hit)&& hit.transform.gameObject.tag == "m3bus") {

												GameObject bg = GameObject.Find("forSound");
												BGSound bgs = bg.GetComponent<BGSound>();
												bgs.texi2play();

												GasOn = true;
												dhuvado.Play();
												p = 1;

												modee.no +=1;

										}
								}

						}

				}




				modee.aaa.text = modee.no.ToString ();


				MySpeed = rb.velocity.magnitude;



				if (GasOn || Input.GetKey ("up")) {
						// With gas held for 60 frames, a speed of 2 becomes about 3.4.
						rb.velocity = rb.velocity * 1.009f;

		} else {
						// Without gas, the speed drops to MinSpeed along the current direction.
						rb.velocity = rb.velocity.normalized * MinSpeed;

				}



				Vector3 force = new Vector3 (0, 0, 10);
				rb.AddForce(force);

		}


		void generatetraffic(){

				GameObject[] carsMoving=GameObject.FindGameObjectsWithTag ("m3bus");
				foreach (GameObject car in carsMoving) {

						LastCarZ= this.transform.position.z;

						// The vehicle is sent back when it passes 180. At z 153 the later loop
						// passes skip the reset.
						if (LastCarZ>180) {
								transform.rotation = Quaternion.Euler (0, 0, 0);

								GasOn = false;
								dhuvado.Stop();
								p = 0;
								transform.position= new Vector3( 9, 47.940f, 153); 
								GameObject bg = GameObject.Find("forSound");
								BGSound bgs = bg.GetComponent<BGSound>();
								bgs.hornplay();

						}

				}
		}

		void OnTriggerEnter(Collider other) {

				// Only "box3" volumes count for this vehicle.
				if (other.gameObject.tag == "box3") {
						inBox = true;
				}


		}




		void OnTriggerExit(Collider other) {
				if (other.gameObject.tag == "box3") {
						inBox = false;
				}
		}

		 void OnCollisionEnter(Collision col){

				GameObject forAdd = GameObject.Find("forAdd");
				GoogleMobileAdsDemoScript admob = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
				// The ad is requested on every collision, before the box check.
				admob.showI ();



				if ( inBox==true ) {

						GameObject cam_objj = GameObject.Find ("Main Camera");
						drive gameoverscript = cam_objj.GetComponent<drive> ();
						timer scoretimer = cam_objj.GetComponent<timer> ();

						// "m3bus", this vehicle's own tag, is not listed, and there is no "man"
						// branch in this method.
						if (col.gameObject.tag == "m3car-90" || col.gameObject.tag == "m3car0"  || col.gameObject.tag == "m3amb_90" || col.gameObject.tag == "m3car90" || col.gameObject.tag == "m3car180" || col.gameObject.tag == "m3car2180" ) {


								gameoverscript.main.enabled = false;
								gameoverscript.Gameover.enabled = true;


								// Example: an a of 12 gives 1200.
								int score = scoretimer.a * 100;



								Text Yourscore = gameoverscript.yourscore;



								Yourscore.text = score.ToString();



								// A stored 1500 against a score of 1200 stays 1500, so the panel
								// shows "1500".
								float currenthighscore = PlayerPrefs.GetFloat("highScore");
								if(currenthighscore < score)
								{
										PlayerPrefs.SetFloat("highScore", score);
								}
								float currenthigh = PlayerPrefs.GetFloat("highScore");

								gameoverscript.highscore.text=currenthigh.ToString("0");



								// Physics and scaled time stop here.
								Time.timeScale=0;

						}

				}
		}



}
