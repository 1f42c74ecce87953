/*
 * Runs one tap-to-go car that its Rigidbody carries along +z. A tap on an "Enemy1" object while p
 * is 0 turns gas on, adds one to the count on the camera's drive component and saves it as "cc".
 * Each Update then scales or clamps the speed and adds a fixed +z force. Once past z 178 the car
 * returns to its start, which clears gas and p. A listed collision inside the "box2" trigger ends
 * the round.
 */
using UnityEngine;
using UnityEngine.UI;

public class mode1_0 : MonoBehaviour {
	
	public Rigidbody rb;
	private float MySpeed ;
	public float MinSpeed;
	private float SpeedLimit;
	private bool GasOn;
	private float LastCarZ;
	private bool inBox;
	private int count;
	public int p;
	public ParticleSystem dhuvado;
	
	void Start () {
		
		MinSpeed = 1f;
		SpeedLimit = 150f;
		dhuvado.Stop ();
		
	}
	void Update () {
		GameObject maincam = GameObject.Find ("Main Camera");
		drive driveScript = maincam.GetComponent<drive>();
		generatetraffic ();
		
		
		
		foreach (Touch touch in Input.touches) {
			
			if(p == 0){
				
				if(touch.phase == TouchPhase.Began){
					
					
					
					Ray ray = Camera.main.ScreenPointToRay(touch.position );
					RaycastHit hit;
					
					if(Physics.Raycast (ray, out hit)){
						if(hit.transform.gameObject.tag == "Enemy1"){
							
							GameObject obj = GameObject.Find ("forSound");
							BGSound gm = obj.GetComponent<BGSound>();
							gm.texi2play();
							
							driveScript.no = driveScript.no+1;
							
							GasOn = true;
							dhuvado.Play();
							// p stays 1 until the reset, so further taps in the same run are
							// ignored and the count rises by one per run.
							p = 1;
						}
					}
					
					
				}
			}
		}
		
		driveScript.aaa.text = driveScript.no.ToString(); 
		
		PlayerPrefs.SetInt("cc",driveScript.no);
		
		
		MySpeed = rb.velocity.magnitude;
		
		if(GasOn || Input.GetKey("up")){
			
			// The 0.9% growth is per frame, not per second: 100 frames with gas multiply the speed
			// by about 2.45.
			rb.velocity = rb.velocity * 1.009f ;
			
			
		}
		
		else{
			
			{
				// Without gas the speed is held at MinSpeed along the current direction; a zero
				// velocity normalizes to zero, leaving only the force below to move the car.
				rb.velocity = rb.velocity.normalized * MinSpeed;
				
			}
			
		}
		Vector3 force=new Vector3(0,0,10);
		
		rb.AddForce(force);
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "box2"){
			// inBox is true only inside the "box2" trigger; collisions outside it never end the
			// round.
			inBox = true;
			Debug.Log ("triggere enter");
		}
	}
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "box2"){
			inBox = false;
			Debug.Log ("triggere leave");
		}
	}
	
	private void generatetraffic(){
		GameObject[] traffics = GameObject.FindGameObjectsWithTag("Enemy1");
		
		foreach(GameObject traffic in traffics){
			LastCarZ = this.transform.position.z;
			if(LastCarZ > 178){
				transform.rotation = Quaternion.Euler(0,0,0);
				GasOn = false;
				dhuvado.Stop ();
				p = 0;
				transform.position = new Vector3(33,47.843f,158);
				
				GameObject obj = GameObject.Find ("forSound");
				BGSound gm = obj.GetComponent<BGSound>();
				gm.texi1play();
			}
		}
	}
	
	void OnCollisionEnter(Collision col){
		GameObject addobj = GameObject.Find ("forAdd");
		GoogleMobileAdsDemoScript admob = addobj.GetComponent<GoogleMobileAdsDemoScript>();
		admob.showI();
		if(inBox){
			GameObject maincam = GameObject.Find ("Main Camera");
			drive driveScript = maincam.GetComponent<drive>();
			timer scoretimer = maincam.GetComponent<timer>();
			
			if(col.gameObject.tag == "left1" || col.gameObject.tag == "forward1" || col.gameObject.tag == "forward2" || col.gameObject.tag == "right1" ||col.gameObject.tag == "right2"  || col.gameObject.tag == "left2" || col.gameObject.tag == "Enemy2"){
				driveScript.main.enabled = false;
				driveScript.Gameover.enabled = true;
				// The score is scoretimer.a times 100.
				int yourscore = scoretimer.a*100;
				driveScript.yourscore.text = yourscore.ToString();
				float highscore = PlayerPrefs.GetFloat("highScore");
				if(highscore< yourscore)
				{
					PlayerPrefs.SetFloat("highScore", yourscore);
				}
				// Reading back after the write shows the larger value: with 500 stored, a score of
				// 700 shows 700 and a score of 300 shows 500.
				float highscore1 = PlayerPrefs.GetFloat("highScore");
				driveScript.highscore.text = highscore1.ToString("0");
				
				
				Time.timeScale = 0;
				
				
			}
		}
	}
	
}
