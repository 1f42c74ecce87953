/*
 * Controls a mode 4 bus that waits until tapped, then speeds up until it passes x -50. At that
 * point it is put back at its spawn point and sounds the horn. Trigger events track whether it is
 * inside a box4 zone. A collision there with any mode 4 car ends the game, scoring 100 per second
 * counted by timer and saving the best score. Each frame it also writes drive's counter to the aaa
 * text.
 */
using System.Collections;
using UnityEngine;

public class mode4_90minus : MonoBehaviour {
    public Rigidbody rb;
    private float MySpeed;
    public float MinSpeed;
    private float SpeedLimit;
    private bool GasOn;
    private float LastCarZ;
    private bool inBox;
    /// <summary>
    /// 0 means waiting for a tap and 1 means launched; generatetraffic sets it back to 0 on reset.
    /// </summary>
    public int p;
    public ParticleSystem dhuvado;
    void Start() {

        MinSpeed = 1.0f;
        SpeedLimit = 150.0f;
        dhuvado.Stop();
    }
    void Update() {
        GameObject maincam = GameObject.Find("Main Camera");
        drive driveScript = maincam.GetComponent<drive>();
        generatetraffic();
        foreach (Touch touch in Input.touches) {
            if (p == 0 && touch.phase == TouchPhase.Began) {
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                // The hit only needs the m4bus tag, so a tap on any such object launches this bus.
                if (Physics.Raycast(ray, out hit) && hit.transform.gameObject.tag == "m4bus") {
                    GameObject MyForSound = GameObject.Find("forSound");
                    BGSound MyBGSound = MyForSound.GetComponent<BGSound>();
                    MyBGSound.texi2play();
                    GasOn = true;
                    dhuvado.Play();
                    p = 1;
                    // driveScript.no counts launches and is shown in aaa below every frame.
                    driveScript.no = driveScript.no + 1;
                }
            }
        }

        driveScript.aaa.text = driveScript.no.ToString();

        MySpeed = rb.velocity.magnitude;

        // Each frame multiplies velocity by 1.009, so the gain depends on frame rate. At 60 frames
        // per second, one second gives about 1.009^60 ≈ 1.71 times the speed.
        if (GasOn || Input.GetKey("up"))
        {
            rb.velocity = rb.velocity * 1.009f;

        }
        else
        {
            // Holds speed at MinSpeed in the current direction. A zero velocity stays zero,
            // because its normalized vector is zero.
            rb.velocity = rb.velocity.normalized * MinSpeed;

        }
        // A constant push along negative x, the direction in which the -50 reset is reached.
        Vector3 force = new Vector3(-10.0f, 0, 0);
        rb.AddForce(force);
    }
    IEnumerator cubee()
    {
        yield return new WaitForSeconds(2f);
        GameObject cube = GameObject.Find("Cube2");
        cube.transform.GetComponent<Collider>().isTrigger = true;
        StopCoroutine(cubee2());

    }
    IEnumerator cubee2()
    {
        yield return new WaitForSeconds(0f);
        GameObject cube = GameObject.Find("Cube2");
        cube.transform.GetComponent<Collider>().isTrigger = false;
        StopCoroutine(cubee());
    }
    void generatetraffic()
    {
        foreach (GameObject y in GameObject.FindGameObjectsWithTag("m4bus"))
        {

            // This reads this bus's own x, and only this bus is reset when it passes -50.
            LastCarZ = transform.position.x;
            if (LastCarZ < -50.0f)
            {
                transform.rotation = Quaternion.Euler(0f, -90.0f, 0);
                GasOn = false;
                dhuvado.Stop();
                p = 0;
                // Matches the spawn used by drive's m4buswait, so each cycle restarts from the
                // same place.
                transform.position = new Vector3(-6.9f, 47.94f, 162.44f);
                GameObject MyForSound = GameObject.Find("forSound");
                BGSound MyBGSound = MyForSound.GetComponent<BGSound>();
                MyBGSound.hornplay();
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "box4")
        {
            inBox = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "box4")
        {
            inBox = false;
        }
    }
    void OnCollisionEnter(Collision col)
    {
        GameObject forAdd = GameObject.Find("forAdd");
        GoogleMobileAdsDemoScript MyGoogleMobileAdsDemoScript = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
        // An interstitial is requested on every collision, before checking whether the collision
        // ends the game.
        MyGoogleMobileAdsDemoScript.showI();

        // inBox is true only while inside a box4 trigger, so collisions elsewhere never end the
        // game.
        if (inBox == true)
        {
            GameObject maincam = GameObject.Find("Main Camera");
            drive driveScript = maincam.GetComponent<drive>();
            timer scoretimer = maincam.GetComponent<timer>();
            if (col.gameObject.tag == "m4car90" || col.gameObject.tag == "m4car180" || col.gameObject.tag == "m4car2180" || col.gameObject.tag == "m4car0" || col.gameObject.tag == "m4car_90")
            {
                driveScript.main.enabled = false;
                driveScript.Gameover.enabled = true;
                // timer.a counts whole seconds, so surviving 37 seconds scores 3700.
                int total = scoretimer.a * 100;
                driveScript.yourscore.text = total.ToString();
                float HighScore;
                // The best score is a float key read as 0 when unset, so any first positive score
                // is saved.
                HighScore = PlayerPrefs.GetFloat("highScore");
                if (HighScore < total)
                {
                    PlayerPrefs.SetFloat("highScore", total);
                }
                float displayHighScore = PlayerPrefs.GetFloat("highScore");
                driveScript.highscore.text = displayHighScore.ToString("0");
                // Freezing time stops physics and the timer's counting while the game-over canvas
                // shows.
                Time.timeScale = 0f;
            }
        }
    }
}
