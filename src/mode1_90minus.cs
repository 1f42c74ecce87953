/*
 * Runs one Rigidbody car heading toward -x: a tap on a "right1" object while p is 0 turns gas on,
 * counts the tap on the camera's drive component and saves it as "cc". Each Update scales or
 * clamps the speed and adds a -x force, and once x falls below 15 the car returns to x 40 with gas
 * and p cleared. A listed collision inside "box2" ends the round and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class mode1_90minus : MonoBehaviour {
	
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
						if(hit.transform.gameObject.tag == "right1"){
							
							GameObject obj = GameObject.Find ("forSound");
							BGSound gm = obj.GetComponent<BGSound>();
							gm.texi2play();
							driveScript.no = driveScript.no+1;
							
							GasOn = true;
							dhuvado.Play();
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
			
			rb.velocity = rb.velocity * 1.009f ;
			
			
		}
		
		else{
			
			{
				// With no gas the speed is set back to MinSpeed each frame before the force is
				// added, so the force cannot build speed; a tap lets speed grow 0.9% per frame
				// instead.
				rb.velocity = rb.velocity.normalized * MinSpeed;
				
			}
			
		}
		// The force points along -x to match this car's travel; the +z cars use (0,0,10).
		Vector3 force=new Vector3(-10,0,0);
		
		rb.AddForce(force);
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "box2"){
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
		GameObject[] traffics = GameObject.FindGameObjectsWithTag("right1");
		
		foreach(GameObject traffic in traffics){
			LastCarZ = this.transform.position.x;
			// Unlike the +z cars, this reset leaves the rotation as it is and only moves the car
			// and clears gas and p.
			if(LastCarZ < 15){
				GasOn = false;
				dhuvado.Stop ();
				p = 0;
				transform.position = new Vector3(40,47.8f,173.2f);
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
			
			if(col.gameObject.tag == "Enemy1" || col.gameObject.tag == "left1" || col.gameObject.tag == "forward1" || col.gameObject.tag == "forward2" ||col.gameObject.tag == "Enemy2" || col.gameObject.tag == "left2"  || col.gameObject.tag == "right2"){
				driveScript.main.enabled = false;
				driveScript.Gameover.enabled = true;
				// The score is scoretimer.a times 100.
				int yourscore = scoretimer.a*100;
				driveScript.yourscore.text = yourscore.ToString();
				float highscore = PlayerPrefs.GetFloat("highScore");
				// The high score is kept as a float while the score is an int; ToString("0") drops
				// any fraction when it is shown.
				if(highscore< yourscore)
				{
					PlayerPrefs.SetFloat("highScore", yourscore);
				}
				float highscore1 = PlayerPrefs.GetFloat("highScore");
				driveScript.highscore.text = highscore1.ToString("0");
				
				
				Time.timeScale = 0;
				
				
			}
		}
	}
	
}
