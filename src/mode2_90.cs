/*
 * Drives a vehicle along +x (force +10 on x, rotation 90). A tap on an object tagged "toontruck90"
 * sets the gas while p is 0. generatetraffic returns the vehicle to x -23.427 once x goes above 0,
 * clearing p and the smoke without playing a sound. Contacts always request an ad, and within a
 * "box1" trigger the listed traffic tags end the game and save the high score.
 */
using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;


public class mode2_90 : MonoBehaviour {



		public Rigidbody rb;

		private float MySpeed;

		public float MinSpeed;

		private float SpeedLimit;

		private bool GasOn;
		private bool inBox = false;
		public int p;


		public ParticleSystem dhuvado;
		private float LastCarZ;




		private void Start () {
				
				// This vehicle's floor speed is 3 from the start.
				MinSpeed = 3f;
				SpeedLimit = 150f;

		
		}






		private void Update () {

				GameObject camobj = GameObject.Find ("Main Camera");

				drive modee = camobj.GetComponent <drive> ();
				generatetraffic();

				foreach (Touch touch in Input.touches) {

						// p blocks further taps until the vehicle crosses x 0 and is reset.
						if (p == 0) {
								if (touch.phase == TouchPhase.Began) {


										Ray ray = Camera.main.ScreenPointToRay(touch.position);
										RaycastHit hit;

										if (Physics.Raycast (ray, out hit)&& hit.transform.gameObject.tag == "toontruck90") {

												GameObject bg = GameObject.Find("forSound");
												BGSound bgs = bg.GetComponent<BGSound>();
												bgs.texi2play();

												GasOn = true;
												dhuvado.Play();
												p = 1;

												// The shared counter on the camera's drive component
												// rises once per accepted tap.
												modee.no +=1;
								}
						}


				}
		}

				modee.aaa.text = modee.no.ToString ();

				MySpeed = rb.velocity.magnitude;

				if (GasOn || Input.GetKey ("up")) {
						// Example: 3 units per second becomes about 5.1 after 60 frames of gas.
						rb.velocity = rb.velocity * 1.009f;

		} else {
						// Dropping the gas brings the speed straight back to MinSpeed along the
						// current heading.
						rb.velocity = rb.velocity.normalized * MinSpeed;

				}

				// The steady push acts along +x, matching the 90-degree rotation set on reset.
				Vector3 force = new Vector3 (10, 0, 0);
				rb.AddForce(force);

		}


		void generatetraffic(){

				GameObject[] carsMoving=GameObject.FindGameObjectsWithTag ("toontruck90");
				foreach (GameObject car in carsMoving) {

						// LastCarZ holds the x coordinate here, because this vehicle travels along
						// x.
						LastCarZ= this.transform.position.x;

						// Crossing x 0 triggers the reset. At -23.427 the next loop passes read a
						// negative x and skip it.
						if (LastCarZ>0) {

								transform.rotation = Quaternion.Euler (0, 90, 0);

								GasOn = false;
								dhuvado.Stop();
								p = 0;
								transform.position= new Vector3( -23.427f, 47.940f, 148.037f); 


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
				// Every contact requests an ad, whether or not the vehicle is in the box.
				admob.showI ();



				if ( inBox==true) {

						GameObject cam_objj = GameObject.Find ("Main Camera");
						drive gameoverscript = cam_objj.GetComponent<drive> ();
						timer scoretimer = cam_objj.GetComponent<timer> ();

						// The vehicle's own tag, "toontruck90", is not in the list, so touching
						// another object with that tag does not end the game.
						if (col.gameObject.tag == "toontruck0" || col.gameObject.tag == "toontruck_90" || col.gameObject.tag == "cartoon-90" || col.gameObject.tag == "cartoon90" || col.gameObject.tag == "toontruck180") {


								gameoverscript.main.enabled = false;
								gameoverscript.Gameover.enabled = true;


								int score = scoretimer.a * 100;



								Text Yourscore = gameoverscript.yourscore;



								Yourscore.text = score.ToString();



								// Only a score above the stored value replaces it; an equal score
								// leaves the stored float alone.
								float currenthighscore = PlayerPrefs.GetFloat("highScore");
								if(currenthighscore < score)
								{
										PlayerPrefs.SetFloat("highScore", score);
								}
								float currenthigh = PlayerPrefs.GetFloat("highScore");

								gameoverscript.highscore.text=currenthigh.ToString("0");



								// Time is frozen from here.
								Time.timeScale=0;

						}

				}
		}



}
