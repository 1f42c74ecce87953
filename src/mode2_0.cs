/*
 * Drives one vehicle forward along +z. A tap on an object tagged "toontruck0" sets the gas and
 * smoke, and Update then grows the Rigidbody velocity each frame. generatetraffic sends the
 * vehicle back to its start once z passes 158. The public int p holds 1 from a counted tap until
 * that reset, so only one tap per run counts. The trigger callbacks keep inBox true inside a
 * "box1" volume, and only there does a collision with a listed tag end the game through the
 * camera's drive and timer components.
 */
using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;


public class mode2_0 : MonoBehaviour {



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

				// The smoke starts stopped so it shows only between a counted tap and the next
				// reset.
				dhuvado.Stop();
		
		}



	
	
		private void Update () {

				GameObject camobj = GameObject.Find ("Main Camera");

				drive modee = camobj.GetComponent <drive> ();
				generatetraffic();



				foreach (Touch touch in Input.touches) {


						// p goes to 1 on a hit and back to 0 only in generatetraffic, so later
						// taps in the same run are ignored and modee.no rises once per run.
						if (p == 0) {
								if (touch.phase == TouchPhase.Began) {


										// Casts from the touch that began, whichever finger it is.
										Ray ray = Camera.main.ScreenPointToRay(touch.position);
										RaycastHit hit;

										// Only the tag is checked, so a tap on any object tagged
										// "toontruck0" starts this vehicle.
										if (Physics.Raycast (ray, out hit)&& hit.transform.gameObject.tag == "toontruck0") {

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
						// The factor compounds per frame, not per second: 60 frames give about
						// 1.009^60 ≈ 1.71 times the speed, so how fast it grows depends on the
						// frame rate.
						rb.velocity = rb.velocity * 1.009f;

		} else {
						// Without gas the speed is pinned to MinSpeed in the current direction. A
						// velocity at or near zero normalizes to zero and stays there until the
						// force below moves it.
						rb.velocity = rb.velocity.normalized * MinSpeed;


				}



				Vector3 force = new Vector3 (0, 0, 10);
				rb.AddForce(force);

		}


		void generatetraffic(){

				GameObject[] carsMoving=GameObject.FindGameObjectsWithTag ("toontruck0");
				foreach (GameObject car in carsMoving) {

						// The threshold is read from this object's position, and only this object
						// is moved back.
						LastCarZ= this.transform.position.z;

						// After the move z reads 139, so later passes of this loop skip the reset.
						// If no object carries the tag, the loop body never runs and nothing
						// resets.
						if (LastCarZ>158) {
								transform.rotation = Quaternion.Euler (0, 0, 0);

								GasOn = false;
								dhuvado.Stop();
								p = 0;
								transform.position= new Vector3( -13.800f, 47.781f, 139); 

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
				// The ad call runs on every collision, before and regardless of the inBox test.
				admob.showI ();



				if ( inBox==true ) {

						GameObject cam_objj = GameObject.Find ("Main Camera");
						drive gameoverscript = cam_objj.GetComponent<drive> ();
						timer scoretimer = cam_objj.GetComponent<timer> ();

						if (col.gameObject.tag == "toontruck90" || col.gameObject.tag == "toontruck_90" || col.gameObject.tag == "cartoon-90" || col.gameObject.tag == "cartoon90" || col.gameObject.tag == "toontruck180") {


								gameoverscript.main.enabled = false;
								gameoverscript.Gameover.enabled = true;


								// Example: a timer value a of 7 gives a score of 700.
								int score = scoretimer.a * 100;



								Text Yourscore = gameoverscript.yourscore;



								Yourscore.text = score.ToString();



								// GetFloat returns 0 when "highScore" was never saved, so the
								// first positive score becomes the high score. Example: stored 500
								// and score 700 saves 700 and shows "700".
								float currenthighscore = PlayerPrefs.GetFloat("highScore");
								if(currenthighscore < score)
								{
										PlayerPrefs.SetFloat("highScore", score);
								}
								float currenthigh = PlayerPrefs.GetFloat("highScore");

								gameoverscript.highscore.text=currenthigh.ToString("0");



								// A time scale of 0 halts physics steps and scaled waits, while
								// Update keeps running each frame.
								Time.timeScale=0;

						
			} else if (col.gameObject.tag == "man") {

					// A "man" hit shows the killman panel and writes its own pair of score texts
					// instead of the vehicle ones.
					gameoverscript.main.enabled = false;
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



					Time.timeScale=0;


			}
		}



		}



}
