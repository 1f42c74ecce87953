/*
 * Runs the +z tap-to-go car for the "Enemy2" lane: a tap on an "Enemy2" object while p is 0 turns
 * gas on, counts the tap on the camera's drive component and saves it as "cc". Update scales or
 * clamps the Rigidbody speed and adds a +z force, and the car goes back to z 158 once it passes
 * 178.5. A collision inside "box2" with a listed tag, including "Enemy1", ends the round.
 */
using UnityEngine;
using UnityEngine.UI;

public class mode1_01 : MonoBehaviour {
	public static bool a = true;
	public Rigidbody rb;
	private float MySpeed ;
	public float MinSpeed;
	private float SpeedLimit;
	private bool GasOn;
	private float LastCarZ;
	public int p;
	private bool inBox;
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
		// Every began touch is tested, but the p check means only the first hit on "Enemy2" in a
		// run is counted.
		foreach (Touch touch in Input.touches) {
			
			if(p == 0){
				
				if(touch.phase == TouchPhase.Began){
					
					
					
					Ray ray = Camera.main.ScreenPointToRay(touch.position );
					RaycastHit hit;
					
					if(Physics.Raycast (ray, out hit)){
						if(hit.transform.gameObject.tag == "Enemy2"){
							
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
				rb.velocity = rb.velocity.normalized * MinSpeed;
				
			}
			
		}
		Vector3 force=new Vector3(0,0,10);
		
		rb.AddForce(force);
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "box2"){
			inBox = true;
		}
	}
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "box2"){
			inBox = false;
		}
	}
	
	private void generatetraffic(){
		GameObject[] traffics = GameObject.FindGameObjectsWithTag("Enemy2");
		
		// The loop runs once per "Enemy2" object yet tests only this car's z, so with none tagged
		// the car is never sent back.
		foreach(GameObject traffic in traffics){
			LastCarZ = this.transform.position.z;
			if(LastCarZ > 178.5){
				transform.rotation = Quaternion.Euler(0,0,0);
				GasOn = false;
				dhuvado.Stop ();
				// Clearing p here is what lets taps count again for the next run.
				p = 0;
				transform.position = new Vector3(33,47.781f,158);
			}
		}
	}
	
	void OnCollisionEnter(Collision col){
		GameObject addobj = GameObject.Find ("forAdd");
		GoogleMobileAdsDemoScript admob = addobj.GetComponent<GoogleMobileAdsDemoScript>();
		// The ad is shown before the inBox check, on any contact.
		admob.showI();
		if(inBox){
			GameObject maincam = GameObject.Find ("Main Camera");
			drive driveScript = maincam.GetComponent<drive>();
			timer scoretimer = maincam.GetComponent<timer>();
			
			if(col.gameObject.tag == "left1" || col.gameObject.tag == "forward1" || col.gameObject.tag == "forward2" || col.gameObject.tag == "right1" ||col.gameObject.tag == "right2"  || col.gameObject.tag == "left2" || col.gameObject.tag == "Enemy1"){
				driveScript.main.enabled = false;
				driveScript.Gameover.enabled = true;
				// The displayed score is scoretimer.a times 100.
				int yourscore = scoretimer.a*100;
				driveScript.yourscore.text = yourscore.ToString();
				// GetFloat returns 0 when no high score is saved yet, so any positive score is
				// stored the first time; a score of 0 is not written.
				float highscore = PlayerPrefs.GetFloat("highScore");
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
