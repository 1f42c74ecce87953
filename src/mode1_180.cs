/*
 * Moves one car by translating its transform instead of through physics, so it travels along its
 * own forward axis, which the reset turns to -z. A tap on a "forward1" object while p is 0 turns
 * gas on, counts the tap on the camera's drive component and saves it as "cc". When z drops below
 * 161 the car returns to z 178 with gas and p cleared. A listed collision inside "box2" ends the
 * round.
 */
using UnityEngine;
using UnityEngine.UI;

public class mode1_180 : MonoBehaviour {
	
	private float MySpeed ;
	public float MinSpeed;
	private float SpeedLimit;
	private bool GasOn;
	private bool inBox;
	private float LastCarZ;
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
						if(hit.transform.gameObject.tag == "forward1"){
							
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
		
		
		if(GasOn){
			
			// Speeds are in units per second through Time.deltaTime: the 17 units from z 178 to
			// 161 take 3.4 s with gas and about 11.3 s at 1.5, and with timeScale 0 the car stops.
			transform.Translate(Vector3.forward * Time.deltaTime *5f);
			
			
		}
		
		else{
			
			transform.Translate(Vector3.forward * Time.deltaTime *1.5f);
			
		}
	}
	
	private void generatetraffic(){
		GameObject[] traffics = GameObject.FindGameObjectsWithTag("forward1");
		
		foreach(GameObject traffic in traffics){
			LastCarZ = this.transform.position.z;
			if(LastCarZ < 161){
				// Resetting the y rotation to 180 keeps local forward pointing at -z for the next
				// run.
				transform.rotation = Quaternion.Euler(0,180,0);
				GasOn = false;
				dhuvado.Stop ();
				p = 0;
				transform.position = new Vector3(34,47.815f,178);
				
			}
		}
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
	
	void OnCollisionEnter(Collision col){
		GameObject addobj = GameObject.Find ("forAdd");
		GoogleMobileAdsDemoScript admob = addobj.GetComponent<GoogleMobileAdsDemoScript>();
		admob.showI();
		if(inBox){
			GameObject maincam = GameObject.Find ("Main Camera");
			drive driveScript = maincam.GetComponent<drive>();
			timer scoretimer = maincam.GetComponent<timer>();
			
			// Contact with "forward2" or with another "forward1" does not end the round here.
			if(col.gameObject.tag == "Enemy1" || col.gameObject.tag == "Enemy2" || col.gameObject.tag == "left1"  || col.gameObject.tag == "right1" ||col.gameObject.tag == "right2"  || col.gameObject.tag == "left2"){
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
				float highscore1 = PlayerPrefs.GetFloat("highScore");
				driveScript.highscore.text = highscore1.ToString("0");
				
				
				Time.timeScale = 0;
				
				
			}
		}
	}
	
}
