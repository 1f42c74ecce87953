/*
 * Moves one car toward negative z after it is tapped, with its own reset line, and ends the round
 * when it hits listed m4 traffic inside box4. Each Update first runs generatetraffic, which sends
 * the car back to z 174 below z 152.5. Update then reads taps, sets the speed and pushes toward
 * negative z. A tap on an m4car2180 object sets GasOn and p, starts the sound and smoke, and adds
 * one to the shared count in drive. inBox tracks box4, and OnCollisionEnter shows the score and
 * high score only while it is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class mode4_180_01 : MonoBehaviour
{
    public Rigidbody rb;
    float MySpeed;
    public float MinSpeed;
    float SpeedLimit;
    bool GasOn, inBox;
    /// <summary>
    /// 0 accepts a tap; it stays 1 from the tap until the reset.
    /// </summary>
    public int p;
    float LastCarZ;
    public ParticleSystem dhuvado;

    // Use this for initialization
    void Start()
    {
        // Fixes the no-gas speed at 2, overriding the Inspector.
        MinSpeed = 2;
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
            // Each new touch is tested only while the car is waiting.
            if (p == 0 && touch.phase == TouchPhase.Began)
            {
                // The ray is cast from the touch the loop is visiting.
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    // Matching is by tag, not by this object.
                    if (hit.transform.gameObject.tag == "m4car2180")
                    {
                        GameObject forSound = GameObject.Find("forSound");
                        BGSound mySound = forSound.GetComponent<BGSound>();
                        mySound.texi2play();
                        GasOn = true;
                        dhuvado.Play();
                        p = 1;

                        // Increments the tap counter that drive keeps for all cars.
                        driveScript.no++;
                    }

                }
            }
        }

        // The tap count label is rewritten each frame.
        driveScript.aaa.text = driveScript.no.ToString();
        MySpeed = rb.velocity.magnitude;

        if (GasOn || Input.GetKey("up"))
        {
            // Multiplies the speed by 1.009 each frame with gas, e.g. 2 becomes about 2.018.
            rb.velocity = rb.velocity * 1.009f;
        }
        else
        {
            // Without gas, the speed is reset to MinSpeed along the current direction each frame.
            rb.velocity = rb.velocity.normalized * MinSpeed;
        }

        Vector3 force = new Vector3(0, 0, -10);
        // Pushes toward negative z; the effect appears after the physics step.
        rb.AddForce(force);




    }

    /// <summary>
    /// Below z 152.5 this car is reset to z 174; the threshold is 1.5 lower than
    /// m4car180's 154.
    /// </summary>
    void generatetraffic()
    {

        GameObject[] anotherPrefab = GameObject.FindGameObjectsWithTag("m4car2180");
        foreach (GameObject car in anotherPrefab)
        {
            LastCarZ = this.transform.position.z;
            // Example: at z 152.4 the car goes to (-14.95, 47.843, 174), above the line, so the
            // other passes of the loop leave it there.
            if (LastCarZ < 152.5f)
            {
                transform.rotation = Quaternion.Euler(0, 180, 0);
                GasOn = false;
                dhuvado.Stop();
                p = 0;
                transform.position = new Vector3(-14.95f, 47.843f, 174);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "box4")
        {
            // Inside box4 the crash check is active.
            inBox = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "box4")
        {
            // Outside box4 collisions end nothing.
            inBox = false;
        }
    }


    void OnCollisionEnter(Collision col)
    {
        GameObject forAdd = GameObject.Find("forAdd");
        GoogleMobileAdsDemoScript admob = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
        // The ad runs on any collision.
        admob.showI();

        if (inBox == true)
        {
            GameObject work = GameObject.Find("Main Camera");
            drive mai = work.GetComponent<drive>();
            timer tim = work.GetComponent<timer>();

            // The m4car180 car is on the list here, but this car's own tag is not.
            if (col.gameObject.tag == "m4car90" || col.gameObject.tag == "m4bus" || col.gameObject.tag == "m4car0" || col.gameObject.tag == "m4car_90" || col.gameObject.tag == "m4car180")
            {
                mai.main.enabled = false;
                mai.Gameover.enabled = true;
                // A tim.a of 6 gives 600.
                int total = tim.a * 100;
                mai.yourscore.text = total.ToString();

                float HighScore = PlayerPrefs.GetFloat("highScore");
                if (HighScore < total)
                {
                    // The int total is saved as a float under the shared key.
                    PlayerPrefs.SetFloat("highScore", total);
                }
                float scores = PlayerPrefs.GetFloat("highScore");
                // Shows the stored record with no decimals.
                mai.highscore.text = scores.ToString("0");

                // Stops physics and scaled time for the game-over screen.
                Time.timeScale = 0;
            }
        }
    }

}
