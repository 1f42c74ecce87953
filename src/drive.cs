/*
 * Sets up a play session according to the saved mode. It hides the banner, swaps menu music for
 * play-area music, shows only the main canvas and spawns that mode's vehicles and people at fixed
 * positions, with some spawns delayed by coroutines. Modes 2 to 4 also move the Main Camera, and a
 * mode outside 1 to 4 spawns nothing. Button handlers pause, resume, reload or leave the scene,
 * and collision code in mode4_90minus writes to this script's public canvases and texts to show
 * game over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class drive : MonoBehaviour {
	public Button ads;
    public Button ads2;
	private int level;
	public Canvas main, killman, Gameover,pause;
	public Text  yourscore, manyourscore,highscore, manhighscore,aaa;
    /// <summary>
    /// Public so mode4_90minus can raise it; each load of the scene starts it again from the
    /// serialized value.
    /// </summary>
    public int no;

    public int canvasCondition;

    public GameObject mode1_0, mode1_01,mode1_180, mode1_90, mode1_90minus, mode1_man,mode1_girl;

    public GameObject mode2_0, mode2_01, mode2_180, mode2_90minus,mode2_90, man;

    public GameObject mode3_90, mode3_90minus, mode3_180,mode3_0, mode3_180_01;

    public GameObject mode4_90, mode4_0, mode4_180, mode4_180_01, mode4_90minus , mode4_man , mode4_girl;

    private int mode;

    void Start () {
        // forAdd and forSound are the persistent ad and sound objects. Find returns null if either
        // is absent, and the following GetComponent calls would then throw.
        GameObject forAdd = GameObject.Find("forAdd");
        GoogleMobileAdsDemoScript MyGoogleMobileAdsDemoScript = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
        MyGoogleMobileAdsDemoScript.HideBannerAds();

        GameObject MyForSound = GameObject.Find("forSound");
        BGSound MyBGSound = MyForSound.GetComponent<BGSound>();
        MyBGSound.backgrndOff();

        killman.enabled = false;
        main.enabled = true;
        Gameover.enabled = false;
        pause.enabled = false;
        MyBGSound.playAreaPlay();
        // timeScale is global and outlives scene loads, so a reload after pause or game over would
        // otherwise start frozen.
        Time.timeScale = 1.0f;
		mode=PlayerPrefs.GetInt("mode");
        if (mode == 1)
        {
            // Delayed spawns wait in scaled time, so pausing also postpones them.
            StartCoroutine(mode1manwait());
            Instantiate(mode1_01, new Vector3(33.0f , 47.781f, 158 ), Quaternion.Euler(0, 0, 0));
            Instantiate(mode1_0, new Vector3(33.0f, 47.843f, 160), Quaternion.Euler(0, 0, 0));
            Instantiate(mode1_180, new Vector3(34.0f, 47.815f, 178), Quaternion.Euler(0, 180, 0));
            Instantiate(mode1_90minus, new Vector3(40.0f, 47.8f, 173.2f), Quaternion.Euler(0, -90, 0));
            Instantiate(mode1_90, new Vector3(17.0f, 47.782f, 172), Quaternion.Euler(0, 90, 0));
            Instantiate( mode1_girl, new Vector3(31.3f, 47.540f, 163), Quaternion.Euler(0, 0, 0));
        }
        else if(mode==2)
		{
            StartCoroutine(wait5());
            StartCoroutine(manwait());
            // The camera is found by name, so the scene's camera must be called Main Camera.
            GameObject maincam = GameObject.Find("Main Camera");
            maincam.transform.position = new Vector3(-8.93f, 52.24f, 148.41f);
            maincam.transform.rotation = Quaternion.Euler(40.0f, 270f, 0);
            Instantiate(mode2_0 , new Vector3(-13.8f, 47.781f, 139), Quaternion.Euler(0, 0, 0));
            Instantiate(mode2_180 , new Vector3(-14.9f, 47.815f, 159), Quaternion.Euler(0, 180, 0));
            Instantiate(mode2_90minus , new Vector3(-8, 47.843f, 149.15f), Quaternion.Euler(0, -90, 0));
            Instantiate(mode2_01, new Vector3(-13.81f, 47.8f, 137.50f), Quaternion.Euler(0, 0, 0));
			
		}
		else if(mode==3)
		{
            StartCoroutine(buswait());
            GameObject maincam = GameObject.Find("Main Camera");
            maincam.transform.position = new Vector3(5.87f, 52.32f, 159.13f);
            maincam.transform.rotation = Quaternion.Euler(40.0f, 50f, 0);

            Instantiate(mode3_90, new Vector3(3, 47.72f, 162.45f), Quaternion.Euler(0.0f, 90f, 0.0f));
            Instantiate(mode3_90minus, new Vector3(25.0f, 47.843f, 163.52f), Quaternion.Euler(0, -90, 0));
            Instantiate(mode3_180 , new Vector3(10.18f, 47.8f, 175.0f), Quaternion.Euler(0, 180, 0));
            Instantiate(mode3_180_01, new Vector3(10.18f, 47.8f, 176.5f), Quaternion.Euler(0, 180, 0));
        }
        else if (mode == 4)
        {
            StartCoroutine(m4buswait());
            StartCoroutine(m4manwait());
             
            GameObject maincam = GameObject.Find("Main Camera");
            maincam.transform.position = new Vector3(-8.88F, 53.09f, 162.75f);
            maincam.transform.rotation = Quaternion.Euler(45, 271f, 0);
            Instantiate(mode4_0, new Vector3(-13.83f, 47.8f, 153.50f), Quaternion.Euler(0.0f, 0, 0.0f));
            Instantiate(mode4_90, new Vector3(-30.0f, 47.815f, 163.54f), Quaternion.Euler(0.0f, 90, 0.0f));
            Instantiate(mode4_180 , new Vector3(-14.95f, 47.781f, 174f), Quaternion.Euler(0, 180, 0));
            Instantiate(mode4_180_01 , new Vector3(-14.95f, 47.843f, 175.50f), Quaternion.Euler(0, 180, 0));
            Instantiate(mode4_girl, new Vector3(-16.23f, 47.540f, 155.0f), Quaternion.Euler(0, 0, 0));

        }
    }
    IEnumerator mode1manwait()
    {
        // Mode 1 adds the man 15 seconds after start, later than the 10-second spawns of modes 2
        // and 4.
        yield return new WaitForSeconds(15.0f);
        Instantiate(mode1_man , new Vector3(35.28f, 47.52f, 165.0f), Quaternion.Euler(0, 0, 0));
    }
    IEnumerator wait5()
    {
        yield return new WaitForSeconds(10.0f);
        Instantiate(mode2_90, new Vector3(-23.427f, 47.940f, 148.037f), Quaternion.Euler(0.0f, 90f, 0));
    }
    IEnumerator manwait()
    {
        yield return new WaitForSeconds(10.0f);
        Instantiate(man, new Vector3(-12.7f, 47.52f, 141.0f), Quaternion.Euler(0, 0, 0));
    }
    IEnumerator buswait()
    {
        yield return new WaitForSeconds(8.0f);
        Instantiate(mode3_0, new Vector3(9, 47.94f, 153f), Quaternion.Euler(0, 0, 0));
    }
    IEnumerator m4buswait()
    {
        yield return new WaitForSeconds(5.0f);
        // This spawn point and rotation are the ones mode4_90minus puts its bus back to after it
        // passes x -50.
        Instantiate(mode4_90minus, new Vector3(-6.9f, 47.94f, 162.44f), Quaternion.Euler(0, -90, 0));
    }
    IEnumerator m4manwait()
    {
        yield return new WaitForSeconds(10.0f);
        Instantiate(mode4_man, new Vector3(-12.57f, 47.52f, 156.0f), Quaternion.Euler(0, 0, 0));
    }
    public void reload ()
	{
		// Reloading runs Start again, which respawns the mode's objects and restarts the timer.
		Application.LoadLevel ("play");
	}
	public void home ()
	{
		GameObject forAdd = GameObject.Find("forAdd");
		GoogleMobileAdsDemoScript MyGoogleMobileAdsDemoScript = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
		// The ad object persists, so its video request and delayed show outlive the switch to
		// splash.
		MyGoogleMobileAdsDemoScript.showIV();
		Application.LoadLevel ("splash");
	}
	public void pausebtn()
	{
		pause.enabled = true;
		main.enabled = false;
		// A timeScale of 0 stops physics, the timer's count and pending delayed spawns, while
		// Update and the UI still run.
		Time.timeScale = 0f;
	}
	public void resume()
	{
		pause.enabled = false;
		main.enabled = true;
		Time.timeScale = 1f;
	}
	public void moregames()
	{
		GameObject forAdd = GameObject.Find("forAdd");
		GoogleMobileAdsDemoScript MyGoogleMobileAdsDemoScript = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
		MyGoogleMobileAdsDemoScript.MoreGamesLink();
	}

    public void add()
    {
        

        GameObject forAdd = GameObject.Find("forAdd");
        GoogleMobileAdsDemoScript MyGoogleMobileAdsDemoScript = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
        MyGoogleMobileAdsDemoScript.showIV();
        // Disabling both buttons limits the video to one request per scene load, since a reload
        // restores their state.
        ads.interactable = false;
        ads2.interactable = false;
    }

    public void aaaaa()
    {
       Application.LoadLevel("mode");

    }
}
