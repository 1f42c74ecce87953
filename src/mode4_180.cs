/*
 * Moves one car toward negative z after it is tapped, and ends the round when it meets listed m4
 * traffic inside box4. Update first calls generatetraffic, which moves the car back to z 174 once
 * it is below z 154. Update then handles taps, fixes the speed and pushes toward negative z. A tap
 * on an m4car180 object turns on GasOn, sets p to 1, plays a sound and the smoke, and adds one to
 * the tap count in drive; the reset clears GasOn and p and stops the smoke. inBox follows the box4
 * trigger and gates the game-over path in OnCollisionEnter.
 */
using UnityEngine;
using UnityEngine.UI;

public class mode4_180 : MonoBehaviour
{
    public Rigidbody rb;
    float MySpeed;
    public float MinSpeed;
    float SpeedLimit;
    bool GasOn, inBox;
    /// <summary>
    /// Guards the tap: the car accepts one only while this is 0.
    /// </summary>
    public int p;
    public ParticleSystem dhuvado;
    float LastCarZ;

    // Use this for initialization
    void Start()
    {
        // Sets the crawl speed used when there is no gas, replacing any Inspector value.
        MinSpeed = 2;
        SpeedLimit = 150;
        dhuvado.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        GameObject maincam = GameObject.Find("Main Camera");
        drive driveScript = maincam.GetComponent<drive>();
        // The reset check comes before input, so a reset frame can also take a new tap.
        generatetraffic();

        //Handle input for Mobile
        foreach (Touch touch in Input.touches)
        {
            if (p == 0 && touch.phase == TouchPhase.Began)
            {
                // The ray is cast from the touch the loop is visiting.
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    // A tap on any object with this tag starts this car.
                    if (hit.transform.gameObject.tag == "m4car180")
                    {
                        GameObject forSound = GameObject.Find("forSound");
                        BGSound mySound = forSound.GetComponent<BGSound>();
                        mySound.texi2play();
                        GasOn = true;
                        dhuvado.Play();
                        p = 1;
                        // The total is kept in drive and shared with the other cars.
                        driveScript.no++;
                    }

                }
            }
        }

        driveScript.aaa.text = driveScript.no.ToString();
        MySpeed = rb.velocity.magnitude;

        if (GasOn || Input.GetKey("up"))
        {
            // Gas compounds the speed by 0.9% each frame, with no upper bound here.
            rb.velocity = rb.velocity * 1.009f;
        }
        else
        {
            // Without gas the speed is fixed at 2 along the present heading.
            rb.velocity = rb.velocity.normalized * MinSpeed;
        }

        Vector3 force = new Vector3(0, 0, -10);
        // The push toward negative z takes effect in the next physics step.
        rb.AddForce(force);




    }

    /// <summary>
    /// Below z 154 this car is placed back at z 174 facing 180 degrees; the test uses this
    /// object's z.
    /// </summary>
    void generatetraffic()
    {
        GameObject[] anotherPrefab = GameObject.FindGameObjectsWithTag("m4car180");
        foreach (GameObject car in anotherPrefab)
        {
            LastCarZ = this.transform.position.z;
            if (LastCarZ < 154)
            {
                transform.rotation = Quaternion.Euler(0, 180, 0);
                GasOn = false;
                dhuvado.Stop();
                p = 0;
                // Example: at z 153.9 the car is placed at (-14.95, 47.781, 174), which is above
                // 154, so the remaining loop passes do nothing.
                transform.position = new Vector3(-14.95f, 47.781f, 174);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Entering box4 arms the game-over check.
        if (other.gameObject.tag == "box4")
        {
            inBox = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Leaving box4 disarms it, so crashes outside the box end nothing.
        if (other.gameObject.tag == "box4")
        {
            inBox = false;
        }
    }


    void OnCollisionEnter(Collision col)
    {
        GameObject forAdd = GameObject.Find("forAdd");
        GoogleMobileAdsDemoScript admob = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
        // The ad call is made on every collision.
        admob.showI();

        if (inBox == true)
        {
            GameObject work = GameObject.Find("Main Camera");
            drive mai = work.GetComponent<drive>();
            timer tim = work.GetComponent<timer>();

            // Any of these five tags ends the round; m4car180 itself is not one of them.
            if (col.gameObject.tag == "m4car90" || col.gameObject.tag == "m4bus" || col.gameObject.tag == "m4car0" || col.gameObject.tag == "m4car_90" || col.gameObject.tag == "m4car2180")
            {
               mai.main.enabled = false;
                mai.Gameover.enabled = true;
                // A tim.a of 4 gives a score of 400.
                int total = tim.a * 100;
                mai.yourscore.text = total.ToString();

                float HighScore = PlayerPrefs.GetFloat("highScore");
                if (HighScore < total)
                {
                    // Kept only if it beats the stored record.
                    PlayerPrefs.SetFloat("highScore", total);
                }
                float scores = PlayerPrefs.GetFloat("highScore");
                // The format "0" drops decimals from the stored float.
                mai.highscore.text = scores.ToString("0");

                // Physics and timed waits stop here.
                Time.timeScale = 0;
            }
        }
    }

}
