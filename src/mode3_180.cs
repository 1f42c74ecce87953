/*
 * Drives a vehicle backward along z (force -10 on z, rotation 180), started by tapping an object
 * tagged "m3car180". p stays 1 until the reset. generatetraffic returns the vehicle to z 175 once
 * z falls below 155 and sounds the horn. Within a "box3" trigger, a collision with the listed "m3"
 * traffic tags ends the game and updates the saved high score.
 */
using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;


public class mode3_180 : MonoBehaviour {



	public Rigidbody rb;

		private float MySpeed;

		public float MinSpeed;

		private float SpeedLimit;

		private bool GasOn;
		private bool inBox = false;

		private float LastCarZ;
		public int p;

		public ParticleSystem dhuvado;





		private void Start () {
				MinSpeed = 2f;
				SpeedLimit = 150f;

				// The smoke is off at start and plays only during a run.
				dhuvado.Stop();

		}






		private void Update () {

				GameObject camobj = GameObject.Find ("Main Camera");

				drive modee = camobj.GetComponent <drive> ();
				generatetraffic();



				foreach (Touch touch in Input.touches) {


						// Once p is 1, touches are skipped until the reset clears it, so each run
						// counts a single tap.
						if (p == 0) {


								if (touch.phase == TouchPhase.Began) {


										Ray ray = Camera.main.ScreenPointToRay (touch.position);
										RaycastHit hit;

										// The tap is matched by tag alone, so any object tagged
										// "m3car180" starts this vehicle.
										if (Physics.Raycast (ray, out hit) && hit.transform.gameObject.tag == "m3car180") {

												GameObject bg = GameObject.Find("forSound");
												BGSound bgs = bg.GetComponent<BGSound>();
												bgs.texi2play();

												GasOn = true;
												dhuvado.Play();
												p = 1;

												modee.no += 1;

										}
								}

						}
				}


				modee.aaa.text = modee.no.ToString ();



				MySpeed = rb.velocity.magnitude;



				if (GasOn || Input.GetKey ("up")) {
						// A speed of 2 reaches about 3.4 after 60 frames of gas.
						rb.velocity = rb.velocity * 1.009f;

		} else {
						// Letting off the gas pins the speed to MinSpeed in the current direction.
						rb.velocity = rb.velocity.normalized * MinSpeed;


				}



				// The push points toward -z, so the vehicle's z shrinks toward the reset
				// threshold.
				Vector3 force = new Vector3 (0, 0, -10);
				rb.AddForce (force);

		}


		void generatetraffic(){

				GameObject[] carsMoving=GameObject.FindGameObjectsWithTag ("m3car180");
				foreach (GameObject car in carsMoving) {

						LastCarZ= this.transform.position.z;

						// The test is less-than because travel is toward smaller z. After the move
						// z reads 175, so the later loop passes skip it.
						if (LastCarZ<155) {
								transform.rotation = Quaternion.Euler (0, 180, 0);

								GasOn = false;
								dhuvado.Stop();
								p = 0;
								transform.position= new Vector3( 10.18f, 47.8f, 175f); 

								GameObject bg = GameObject.Find("forSound");
								BGSound bgs = bg.GetComponent<BGSound>();
								bgs.hornplay();

						}

				}
		}



		void OnTriggerEnter(Collider other) {

				if (other.gameObject.tag == "box3") {
						// Only a "box3" volume sets inBox for this vehicle.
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
				// Every collision requests an ad, whether or not the box check passes.
				admob.showI ();



				if ( inBox==true) {

						GameObject cam_objj = GameObject.Find ("Main Camera");
						drive gameoverscript = cam_objj.GetComponent<drive> ();
						timer scoretimer = cam_objj.GetComponent<timer> ();

						// "m3car180", the vehicle's own tag, is not listed, so touching another
						// object with that tag does not end the game.
						if (col.gameObject.tag == "m3car-90" || col.gameObject.tag == "m3car0"  || col.gameObject.tag == "m3amb_90" || col.gameObject.tag == "m3bus" || col.gameObject.tag == "m3car90") {


								gameoverscript.main.enabled = false;
								gameoverscript.Gameover.enabled = true;


								int score = scoretimer.a * 100;



								Text Yourscore = gameoverscript.yourscore;



								Yourscore.text = score.ToString();



								// GetFloat yields 0 when no high score was saved yet.
								float currenthighscore = PlayerPrefs.GetFloat("highScore");
								if(currenthighscore < score)
								{
										PlayerPrefs.SetFloat("highScore", score);
								}
								float currenthigh = PlayerPrefs.GetFloat("highScore");

								gameoverscript.highscore.text=currenthigh.ToString("0");



								// Time is frozen from this point.
								Time.timeScale=0;

						}

				}
		}



}
