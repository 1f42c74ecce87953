/*
 * Runs the mode-selection screen: each frame it shows the "cc" count saved by the mode scripts
 * and, once that count reaches 50, hides the lock images and saves "unlock2" as 1. The mode
 * buttons store a "mode" number and load "loading"; modes 2 to 4 do nothing until "unlock2" is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class chooselevel : MonoBehaviour {
	public Text coin;
	public RawImage[] lock1;

	private void Start () {
		// Time scale carries over between scene loads, and the mode scripts set it to 0 on game
		// over.
		Time.timeScale = 1;
	}



	void unlockmode(){

		int grandtotal = PlayerPrefs.GetInt ("coin");
		int crosscount = PlayerPrefs.GetInt ("cc");

		if(crosscount>= 50){
			for (int i = 0; i < lock1.Length; i++) {
				lock1[i].enabled = false;
			}

			PlayerPrefs.SetInt("unlock2",1);
		}
		coin.text = crosscount.ToString();

	}

	void Update () {
		unlockmode ();
	}
	public void mode1(){
		
		
		PlayerPrefs.SetInt("mode",1);
		
		Application.LoadLevel ("loading");
	}
	
	public void mode2(){
		if(PlayerPrefs.GetInt("unlock2") == 1){
		PlayerPrefs.SetInt("mode",2);
		
		Application.LoadLevel ("loading");
		}
		else{
			return;
		}
	}
	public void mode3(){
		if(PlayerPrefs.GetInt("unlock2") == 1){
		PlayerPrefs.SetInt("mode",3);
		
		Application.LoadLevel ("loading");
		}
		else{
			return;
		}
	}
	
	public void mode4(){
		if(PlayerPrefs.GetInt("unlock2") == 1){
		PlayerPrefs.SetInt("mode",4);
		
		Application.LoadLevel ("loading");
		}
		else{
			return;
		}
	}
	
	public void back(){
		GameObject addobj = GameObject.Find ("forAdd");
		GoogleMobileAdsDemoScript admob = addobj.GetComponent<GoogleMobileAdsDemoScript>();
		admob.showI();
		Application.LoadLevel ("splash");
	}

}
