/*
 * Drives a vehicle backward along z (force -10 on z, rotation 180). A tap on an object tagged
 * "toontruck180" sets the gas, and p stays 1 until the reset. generatetraffic puts the vehicle
 * back at z 159 once z falls below 138. A coroutine started in Start raises the minimum speed
 * after 20 seconds. While inBox holds, a collision with any listed traffic tag or a "man" object
 * ends the game and pauses time.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;


public class mode2_180 : MonoBehaviour {



		public Rigidbody rb;

		private float MySpeed;

		public float MinSpeed;

		private float SpeedLimit;

		private bool GasOn;
		private bool inBox = false;
		public int p;

		private float LastCarZ;


		public ParticleSystem dhuvado;



		private void Start () {
				
				MinSpeed = 2f;
				SpeedLimit = 150f;

				// carspeed waits 20 seconds of scaled time and then raises MinSpeed from 2 to 3. A
				// zero time scale freezes that wait, so pausing delays the raise.
				StartCoroutine (carspeed());
		
		}





		private void Update () {

				GameObject camobj = GameObject.Find ("Main Camera");

				drive modee = camobj.GetComponent <drive> ();
				generatetraffic();



				foreach (Touch touch in Input.touches) {


						// With p at 1 every touch is skipped, so the counter rises once per run no
						// matter how many taps land.
						if (p == 0) {


								if (touch.phase == TouchPhase.Began) {


										Ray ray = Camera.main.ScreenPointToRay(touch.position);
										RaycastHit hit;

										// Only the tag is compared, so any object tagged
										// "toontruck180" responds, not just this one.
										if (Physics.Raycast (ray, out hit)&& hit.transform.gameObject.tag == "toontruck180") {

												GameObject bg = GameObject.Find("forSound");
												BGSound bgs = bg.GetComponent<BGSound>();
												bgs.texi2play();

												GasOn = true;
												dhuvado.Play();
												p=1;

												modee.no +=1;
										}
								}

								
						}


				}



				modee.aaa.text = modee.no.ToString ();



				MySpeed = rb.velocity.magnitude;



				if (GasOn || Input.GetKey ("up")) {
						// Example: a speed of 4 becomes 4.036 after one frame and about 6.8 after
						// 60.
						rb.velocity = rb.velocity * 1.009f;

		} else {
						// Off the gas, the speed falls to MinSpeed, which is 2 before carspeed
						// fires and 3 after.
						rb.velocity = rb.velocity.normalized * MinSpeed;

				}



				// The constant push runs every frame whatever the gas state, so a still vehicle
				// starts creeping toward -z.
				Vector3 force = new Vector3 (0, 0, -10);
				rb.AddForce(force);

		}

		IEnumerator carspeed ()
		{

				yield return new WaitForSeconds (20);
				MinSpeed = 3f;

		}

		void generatetraffic(){

				GameObject[] carsMoving=GameObject.FindGameObjectsWithTag ("toontruck180");
				foreach (GameObject car in carsMoving) {

						LastCarZ= this.transform.position.z;

						// The test uses less-than because this vehicle travels toward smaller z.
						// After the move z is 159, so the later loop passes do nothing.
						if (LastCarZ<138) {

								transform.rotation = Quaternion.Euler (0, 180, 0);
		
								GasOn = false;
								dhuvado.Stop();
								p = 0;
								// The spawn point lies above the threshold, so the vehicle has to
								// travel 21 units before it resets again.
								transform.position= new Vector3(  -14.900f, 47.815f, 159); 

								GameObject bg = GameObject.Find("forSound");
								BGSound bgs = bg.GetComponent<BGSound>();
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
				// The ad is requested on every collision, before the box test.
				admob.showI ();



				if ( inBox==true ) {

						GameObject cam_objj = GameObject.Find ("Main Camera");
						drive gameoverscript = cam_objj.GetComponent<drive> ();
						timer scoretimer = cam_objj.GetComponent<timer> ();

						// The list leaves out the vehicle's own tag, "toontruck180", and "man" is
						// handled in its own branch below.
						if (col.gameObject.tag == "toontruck0" || col.gameObject.tag == "toontruck90" || col.gameObject.tag == "toontruck_90" || col.gameObject.tag == "cartoon-90" || col.gameObject.tag == "cartoon90" || col.gameObject.tag == "toontruck20") {


								gameoverscript.main.enabled = false;
								gameoverscript.Gameover.enabled = true;


								int score = scoretimer.a * 100;



								Text Yourscore = gameoverscript.yourscore;



								Yourscore.text = score.ToString();



								// An absent "highScore" key reads as 0.
								float currenthighscore = PlayerPrefs.GetFloat("highScore");
								if(currenthighscore < score)
								{
										PlayerPrefs.SetFloat("highScore", score);
								}
								float currenthigh = PlayerPrefs.GetFloat("highScore");

								gameoverscript.highscore.text=currenthigh.ToString("0");



								Time.timeScale=0;


			} else if (col.gameObject.tag == "man") {

					gameoverscript.main.enabled = false;
					// A pedestrian hit swaps the main panel for the killman one and uses its own
					// score and high score texts.
					gameoverscript.killman.enabled = true;


					int score = scoretimer.a * 100;



					Text Yourscore = gameoverscript.manyourscore;



					Yourscore.text = score.ToString();




					float currenthighscore = PlayerPrefs.GetFloat("highScore");
					if(currenthighscore < score)
					{
							PlayerPrefs.SetFloat("highScore", score);
					}
					float currenthigh = PlayerPrefs.GetFloat("highScore");

					gameoverscript.manhighscore.text=currenthigh.ToString("0");



					// Time stays frozen after this.
					Time.timeScale=0;


			}

		}



		}



}
