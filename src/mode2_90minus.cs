/*
 * Drives a vehicle along -x, started by tapping an object tagged "cartoon-90". No flag blocks
 * repeat taps. When x drops below -26, generatetraffic returns the vehicle to x -8 and toggles the
 * "Cube" collider through two coroutines. It makes the Cube solid on the next frame, then a
 * trigger again 4 seconds later. cubeOpening holds the pending 4-second coroutine so that a later
 * reset can cancel it. Collisions inside a "box1" trigger with the listed tags end the game.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;


public class mode2_90minus : MonoBehaviour {



		public Rigidbody rb;

		private float MySpeed;

		public float MinSpeed;

		private float SpeedLimit;

		private bool GasOn;

		private float LastCarZ;
		/// <summary>
		/// The pending cubee of the last reset, which the next reset stops.
		/// </summary>
		private IEnumerator cubeOpening;
		private bool inBox = false;



		public ParticleSystem dhuvado;



		void Start () {

				// The floor speed of 2 replaces any value set in the Inspector.
				MinSpeed = 2f;
				SpeedLimit = 150f;

		}


		void Update () {

				GameObject camobj = GameObject.Find ("Main Camera");

				drive modee = camobj.GetComponent <drive> ();

				generatetraffic();



				foreach (Touch touch in Input.touches) {
						// Without a run flag, every began touch on the tag adds to modee.no, even
						// while the vehicle is already moving.
						if (touch.phase == TouchPhase.Began) {


								Ray ray = Camera.main.ScreenPointToRay(touch.position);
								RaycastHit hit;

								if (Physics.Raycast (ray, out hit)&& hit.transform.gameObject.tag == "cartoon-90") {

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
						// A speed of 2 grows to about 3.4 after 60 frames of gas.
						rb.velocity = rb.velocity * 1.009f;

		} else {
						rb.velocity = rb.velocity.normalized * MinSpeed;

				}



				// The steady push is along -x, the direction the reset threshold expects.
				Vector3 force = new Vector3 (-10, 0, 0);
				rb.AddForce(force);

		}
		/// <summary>
		/// After 4 scaled seconds this makes the "Cube" collider a trigger, so bodies pass through
		/// it. It needs an active object named "Cube", since GameObject.Find returns null
		/// otherwise.
		/// </summary>
		IEnumerator cubee(){
				yield return new WaitForSeconds(4);

				GameObject g = GameObject.Find ("Cube");
				g.transform.GetComponent<Collider>().isTrigger=true;
				StopCoroutine (cubee2 ());
				              
		}

				/// <summary>
				/// Stops the opening that an earlier reset left pending. A zero-second wait still
				/// yields once, so "Cube" turns solid on the next frame, not right away.
				/// </summary>
				IEnumerator cubee2(){
				if (cubeOpening != null) StopCoroutine (cubeOpening);
				yield return new WaitForSeconds (0);

				GameObject g = GameObject.Find ("Cube");
				g.transform.GetComponent<Collider> ().isTrigger = false;
		
		}

		void generatetraffic(){

				GameObject[] carsMoving=GameObject.FindGameObjectsWithTag ("cartoon-90");
				foreach (GameObject car in carsMoving) {

						LastCarZ= this.transform.position.x;

						// The x coordinate is compared here. The vehicle moves toward smaller x,
						// so the test is less-than.
						if (LastCarZ<-26) {
			// StartCoroutine runs cubee2 up to its first yield at once, so it stops the previous
			// cubeOpening before the assignment below replaces it. Starting cubee first would get
			// the new one stopped.
			StartCoroutine (cubee2 ());

								transform.rotation = Quaternion.Euler (0, -90, 0);

								GasOn = false;
								dhuvado.Stop();
								// At x -8 the vehicle is 18 units from the threshold, and the
								// later loop passes skip the reset.
								transform.position= new Vector3( -8f, 47.843f, 149.15f); 


				// Keeping this reference lets the next reset cancel the Cube opening if it comes
				// within 4 seconds.
				StartCoroutine (cubeOpening = cubee ());


								GameObject bg = GameObject.Find("forSound");
								BGSound bgs = bg.GetComponent<BGSound>();
								bgs.hornplay();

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
				// The ad is requested on every collision, inside the box or not.
				admob.showI ();



				if ( inBox==true) {

						GameObject cam_objj = GameObject.Find ("Main Camera");
						drive gameoverscript = cam_objj.GetComponent<drive> ();
						timer scoretimer = cam_objj.GetComponent<timer> ();

						// "cartoon-90", this vehicle's own tag, and "man" are absent, so neither
						// ends the game here.
						if (col.gameObject.tag == "toontruck0" || col.gameObject.tag == "toontruck90" || col.gameObject.tag == "cartoon90" || col.gameObject.tag == "toontruck180" || col.gameObject.tag == "toontruck20") {


								gameoverscript.main.enabled = false;
								gameoverscript.Gameover.enabled = true;


								int score = scoretimer.a * 100;



								Text Yourscore = gameoverscript.yourscore;



								Yourscore.text = score.ToString();



								// A missing "highScore" key reads as 0.
								float currenthighscore = PlayerPrefs.GetFloat("highScore");
								if(currenthighscore < score)
								{
										PlayerPrefs.SetFloat("highScore", score);
								}
								float currenthigh = PlayerPrefs.GetFloat("highScore");

								gameoverscript.highscore.text=currenthigh.ToString("0");



								// A zero time scale also freezes cubee's 4-second wait.
								Time.timeScale=0;

						}

				}
		}



}
