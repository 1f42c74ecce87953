/*
 * Runs a main menu and an options canvas, shows a banner ad on start, and keeps music and sound
 * switches in PlayerPrefs. Start finds the "forAdd" and "forSound" objects, turns both switches on
 * the first time, then SoundCheck applies the stored values to the images and background music.
 * The On and Off click handlers act only when the stored value differs from the target, then
 * update image, texture, preference and music together.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class splas : MonoBehaviour {

	public Canvas main,option;
	public RawImage M_on_img,S_on_img;
	public Texture off,on;
	public RawImage s_on,m_on;


	private BGSound  SoundObject;

	void Awake()
	{

	}
	// Use this for initialization
	void Start () {
		GameObject forAdd = GameObject.Find ("forAdd");
		GoogleMobileAdsDemoScript admob = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
		admob.showB ();

		GameObject forSound = GameObject.Find("forSound");
		
		BGSound mySound = forSound.GetComponent<BGSound>();
		
		mySound.playAreaStop();

		SoundObject = forSound.GetComponent<BGSound> ();

		// GetInt returns 0 for a missing key, so a fresh install sets both switches to 1 here;
		// setting "mmmm" to 1 stops later launches from resetting them.
		if (PlayerPrefs.GetInt ("mmmm") == 0) 
		{
			
			
			PlayerPrefs.SetInt ("CityTruck_Music",1);
			PlayerPrefs.SetInt ("CityTruck_Sound",1);
			
			PlayerPrefs.SetInt ("mmmm",1);
			
		}
		// Must run after SoundObject is assigned, because it calls into it.
		SoundCheck ();
		
		
		main.enabled = true;
		option.enabled = false;

	}

	void SoundCheck()
	{
		if (PlayerPrefs.GetInt ("CityTruck_Music") == 0) {
			M_on_img.enabled =false;
			SoundObject.backgrndOff();
			SoundObject.playAreaStop();
		}		
		else
		{
			M_on_img.enabled =true;
			SoundObject.backgrndOn();
			SoundObject.playAreaStop();
		}
		
		if (PlayerPrefs.GetInt ("CityTruck_Sound") == 0) {
			S_on_img .enabled =false;
		}		
		else
		{
			S_on_img .enabled =true;
		}
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	public void play ()
	{

		Application.LoadLevel ("mode");


	}

	public void moregames ()
	{

		GameObject forAdd = GameObject.Find ("forAdd");
		GoogleMobileAdsDemoScript admob = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
		admob.MoreGamesLink ();


	}

	public void PrivacyPolicyClick()
	{
		Application.OpenURL ("http://games.example/privacy_policy.php");
		
	}

	public void rateus ()
	{
		GameObject forAdd = GameObject.Find ("forAdd");
		GoogleMobileAdsDemoScript admob = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
		admob.RateUsLink ();
	

	}

	public void setting ()
	{
		
		
		option.enabled = true;
		main.enabled = false;
		




	}

	public void settingclose ()
	{

		
		option.enabled = false;
		main.enabled = true;
		

	}

	public void exit ()
	{

		GameObject forAdd = GameObject.Find ("forAdd");
		GoogleMobileAdsDemoScript admob = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
		
		// Quit is called right after showI, with nothing in between.
		admob.showI ();
		Application.Quit ();

	}
	
	public void MusicOnClick()
	{
		// Checking for 0 first makes repeated clicks on an already-on switch do nothing.
		if (PlayerPrefs.GetInt("CityTruck_Music") == 0)
		{
			M_on_img.enabled = true;
			m_on.texture = on;
			PlayerPrefs.SetInt ("CityTruck_Music",1);
			
			SoundObject.backgrndOn();
			SoundObject.playAreaStop();
			
		}
	}
	
	public void MusicOffClick()
	{
		if (PlayerPrefs.GetInt ("CityTruck_Music") == 1) {
			M_on_img.enabled = false;
			m_on.texture = off;
			PlayerPrefs.SetInt ("CityTruck_Music",0);
			
			
			SoundObject.backgrndOff();
			SoundObject.playAreaStop();

		}
	}
	
	/// <summary>
	/// Only the image, texture and preference change here; no audio call is made for sound effects.
	/// </summary>
	public void SoundOnClick()
	{
		if (PlayerPrefs.GetInt("CityTruck_Sound") == 0)
		{
			S_on_img.enabled = true;
			s_on.texture = on;
			PlayerPrefs.SetInt ("CityTruck_Sound",1);	
			
			
		}
	}
	
	public void SoundOffClick()
	{
		if (PlayerPrefs.GetInt("CityTruck_Sound") == 1)
		{
			S_on_img.enabled = false;
			s_on.texture = off;
			PlayerPrefs.SetInt ("CityTruck_Sound",0);
			
		}
	}
	
}
