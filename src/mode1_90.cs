/*
 * Moves one car by transform translation along its local forward, which the reset turns to +x. A
 * tap on a "left1" object while p is 0 turns gas on, counts the tap on the camera's drive
 * component and saves it as "cc". Once x passes 41 the car returns to x 17, clears gas and p, and
 * calls texi2play. A coroutine started in Start raises MinSpeed to 3 after 15 seconds, and a
 * listed collision inside "box2" ends the round.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class mode1_90 : MonoBehaviour {
	
	public Rigidbody rb;
	private float MySpeed ;
	public float MinSpeed;
	private float SpeedLimit;
	private bool GasOn;
	private bool inBox;
	public int p;
	private float LastCarZ;
	public ParticleSystem dhuvado;
	
	void Start () {
		
		MinSpeed = 1f;
		SpeedLimit = 150f;
		StartCoroutine(carspeed ());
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
						if(hit.transform.gameObject.tag == "left1"){
							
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
			
			// At 5 units per second the 24 units from x 17 to 41 take 4.8 s; at 1.5 they take 16
			// s.
			transform.Translate(Vector3.forward * Time.deltaTime *5f);
			
			
		}
		
		else{
			
			transform.Translate(Vector3.forward * Time.deltaTime *1.5f);
			
		}
	}
	
	IEnumerator carspeed(){
		// WaitForSeconds counts scaled time, so it does not advance while timeScale is 0, and the
		// coroutine runs once per Start.
		yield return new WaitForSeconds(15);
		MinSpeed = 3;
	}
	
	private void generatetraffic(){
		GameObject[] traffics = GameObject.FindGameObjectsWithTag("left1");
		
		foreach(GameObject traffic in traffics){
			// This car tests x, the axis it travels along, and stores it in LastCarZ.
			LastCarZ = this.transform.position.x;
			if(LastCarZ > 41){
				transform.rotation = Quaternion.Euler(0,90,0);
				
				GasOn = false;
				dhuvado.Stop ();
				p = 0;
				
				transform.position = new Vector3(17,47.782f,172);
				
				GameObject obj = GameObject.Find ("forSound");
				BGSound gm = obj.GetComponent<BGSound>();
				gm.texi2play();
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
			
			// This list adds "amb2" and leaves out "left1" and "left2".
			if(col.gameObject.tag == "Enemy1" || col.gameObject.tag == "forward1" || col.gameObject.tag == "forward2" || col.gameObject.tag == "right1" ||col.gameObject.tag == "Enemy2" || col.gameObject.tag == "right2"  || col.gameObject.tag == "amb2"){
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
