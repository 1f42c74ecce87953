/*
 * Drives one car along positive x after it is tapped, and ends the round when it strikes listed
 * traffic while inside box3. Update calls generatetraffic first, which sends the car back to x 3
 * and plays a sound once it is past x 21. Update then handles taps, sets the speed and pushes the
 * body toward positive x. A tap on an object tagged m3car90 sets GasOn and p, starts the smoke and
 * adds one to the tap count held by drive on the Main Camera. Trigger events on box3 keep inBox,
 * and OnCollisionEnter shows the game-over score only while it is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class mode3_90 : MonoBehaviour
{
    public Rigidbody rb;
    float MySpeed;
    public float MinSpeed;
    float SpeedLimit;
    bool GasOn, inBox;
    /// <summary>
    /// Stays 1 from the tap until the reset, which blocks further taps on this car until then.
    /// </summary>
    public int p;
    public ParticleSystem dhuvado;
    float LastCarZ;

    // Use this for initialization
    void Start()
    {
        // Replaces any value set in the Inspector.
        MinSpeed = 2f;
        SpeedLimit = 150;
        dhuvado.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        GameObject maincam = GameObject.Find("Main Camera");
        drive driveScript = maincam.GetComponent<drive>();
        generatetraffic();

        //Handle input for Mobile
        foreach (Touch touch in Input.touches)
        {
            // A touch counts only in its first frame, so holding a finger down does not start the
            // car again.
            if (p == 0 && touch.phase == TouchPhase.Began)
            {
                // The ray is cast from the touch the loop is visiting.
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    // Any object carrying this tag starts this car, not only this object.
                    if (hit.transform.gameObject.tag == "m3car90")
                    {
                        GameObject forSound = GameObject.Find("forSound");
                        BGSound mySound = forSound.GetComponent<BGSound>();
                        mySound.texi2play();
                        GasOn = true;
                        dhuvado.Play();
                        p = 1;
                        // The count lives in drive, so every car that runs this code adds to the
                        // same number.
                        driveScript.no++;
                    }

                }
            }
        }

        driveScript.aaa.text = driveScript.no.ToString();
        MySpeed = rb.velocity.magnitude;

        if (GasOn || Input.GetKey("up"))
        {
            // Compounds at 1.009 per frame: a speed of 2 becomes about 2.018 after one frame.
            rb.velocity = rb.velocity * 1.009f;
        }
        else
        {
            // Without gas, the speed snaps back to MinSpeed in the present direction each frame.
            rb.velocity = rb.velocity.normalized * MinSpeed;
        }

        Vector3 force = new Vector3(10, 0, 0);
        // The push toward positive x acts in the physics step and shows in the next frame's
        // velocity.
        rb.AddForce(force);
    }

    /// <summary>
    /// The test uses this object's x, so when this car passes x 21 it is moved back to x 3.
    /// </summary>
    void generatetraffic()
    {
        GameObject[] anotherPrefab = GameObject.FindGameObjectsWithTag("m3car90");
        foreach (GameObject car in anotherPrefab)
        {
            LastCarZ = this.transform.position.x;
            // Example: at x 21.3 the test passes and the car jumps to (3, 47.72, 162.45); at x 3
            // it fails until the car passes 21 again.
            if (LastCarZ > 21f)
            {
                transform.rotation = Quaternion.Euler(0, 90, 0);
                GasOn = false;
                dhuvado.Stop();
                p = 0;
                transform.position = new Vector3(3, 47.72f, 162.45f);
                GameObject forSound = GameObject.Find("forSound");
                BGSound mySound = forSound.GetComponent<BGSound>();
                // Played on each reset; the tap plays texi2play instead.
                mySound.texi1play();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "box3")
        {
            inBox = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "box3")
        {
            inBox = false;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        GameObject forAdd = GameObject.Find("forAdd");
        GoogleMobileAdsDemoScript admob = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
        // Called for any collision, even outside box3 or with objects whose tags are not listed.
        admob.showI();

        if (inBox == true)
        {
            GameObject work = GameObject.Find("Main Camera");
            drive mai = work.GetComponent<drive>();
            timer tim = work.GetComponent<timer>();

            // Hitting m3car180 or m3car2180 also ends the round here, unlike in the m3car2180
            // script.
            if (col.gameObject.tag == "m3car-90" || col.gameObject.tag == "m3car0" || col.gameObject.tag == "m3amb_90" || col.gameObject.tag == "m3bus" || col.gameObject.tag == "m3car180" || col.gameObject.tag == "m3car2180")
            {
                mai.main.enabled = false;
                mai.Gameover.enabled = true;
                // A tim.a of 12 gives a score of 1200.
                int total = tim.a * 100;
                mai.yourscore.text = total.ToString();

                float HighScore = PlayerPrefs.GetFloat("highScore");
                if (HighScore < total)
                {
                    // The int score is stored as a float under a key that every script in this
                    // document shares, so a single record covers all of them.
                    PlayerPrefs.SetFloat("highScore", total);
                }
                float scores = PlayerPrefs.GetFloat("highScore");
                mai.highscore.text = scores.ToString("0");

                // Physics and scaled time halt from here, so the car no longer moves.
                Time.timeScale = 0;
            }
        }
    }
}
