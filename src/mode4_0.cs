/*
 * Drives one car along positive z after it is tapped, and ends the round when it hits listed m4
 * traffic inside the box4 area. Each Update runs generatetraffic first, which returns the car to z
 * 153.5 and plays a sound once it is past z 173. Update then processes taps, sets the speed and
 * pushes the body along positive z. A tap on an object tagged m4car0 sets GasOn and p, plays a
 * sound and the smoke, and raises the shared tap count in drive. cubee and cubee2 switch the Cube2
 * collider between trigger and solid after a wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class mode4_0 : MonoBehaviour
{
    public Rigidbody rb;
    float MySpeed;
    public float MinSpeed;
    float SpeedLimit;
    bool GasOn;
    float LastCarZ;
    bool inBox;
    /// <summary>
    /// 0 means the car accepts a tap; the tap sets it to 1 and the reset sets it back to 0.
    /// </summary>
    public int p;
    public ParticleSystem dhuvado;

    // Use this for initialization
    void Start()
    {
        // Overrides the Inspector value; with no gas the car crawls at 1.
        MinSpeed = 1;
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
            // Only a touch in its first frame, while the car waits, is tested.
            if (p == 0 && touch.phase == TouchPhase.Began)
            {
                // The ray is cast from the touch the loop is visiting.
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    // Matching is by tag, so any object tagged m4car0 starts this car.
                    if (hit.transform.gameObject.tag == "m4car0")
                    {
                        GameObject forSound = GameObject.Find("forSound");
                        BGSound mySound = forSound.GetComponent<BGSound>();
                        mySound.texi2play();
                        GasOn = true;
                        dhuvado.Play();
                        p = 1;
                        driveScript.no++;
                    }

                }
            }
        }

        // The label shows the shared tap count every frame.
        driveScript.aaa.text = driveScript.no.ToString();
        MySpeed = rb.velocity.magnitude;

        if (GasOn || Input.GetKey("up"))
        {
            // At 1.009 per frame, the speed roughly doubles in about 78 frames.
            rb.velocity = rb.velocity * 1.009f;
        }
        else
        {
            // Sets the speed to MinSpeed while keeping the direction; a still body stays still.
            rb.velocity = rb.velocity.normalized * MinSpeed;
        }

        Vector3 force = new Vector3(0, 0, 10);
        // A constant push along positive z, the direction in which the reset test waits for z to
        // pass 173.
        rb.AddForce(force);
    }

    IEnumerator cubee()
    {
        // Scaled-time wait of 2 seconds; it stalls while the time scale is 0.
        yield return new WaitForSeconds(2f);
        GameObject cub = GameObject.Find("Cube2");
        // Turns Cube2 into a trigger so that bodies pass through it.
        cub.transform.GetComponent<Collider>().isTrigger = true;
        StopCoroutine(cubee2());

    }

    IEnumerator cubee2()
    {
        // A zero wait defers the switch to a later frame.
        yield return new WaitForSeconds(0.0f);
        GameObject cub = GameObject.Find("Cube2");
        // Makes Cube2 solid again, so it blocks bodies.
        cub.transform.GetComponent<Collider>().isTrigger = false;
        StopCoroutine(cubee());
    }

    /// <summary>
    /// Past z 173 this car goes back to z 153.5 with heading 0; the test reads this object's z.
    /// </summary>
    void generatetraffic()
    {
        GameObject[] anotherPrefab = GameObject.FindGameObjectsWithTag("m4car0");
        foreach (GameObject car in anotherPrefab)
        {
            LastCarZ = this.transform.position.z;
            // Example: at z 173.2 the car jumps back to (-13.83, 47.8, 153.5) facing 0 degrees; it
            // then stays below 173 for the other passes of the loop.
            if (LastCarZ > 173)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                GasOn = false;
                dhuvado.Stop();
                p = 0;
                transform.position = new Vector3(-13.83f, 47.8f, 153.5f);
                GameObject forSound = GameObject.Find("forSound");
                BGSound mySound = forSound.GetComponent<BGSound>();
                // Sound played on each reset.
                mySound.texi1play();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Only box4 counts here; box3 is ignored.
        if (other.gameObject.tag == "box4")
        {
            inBox = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "box4")
        {
            inBox = false;
        }
    }


    void OnCollisionEnter(Collision col)
    {
        GameObject forAdd = GameObject.Find("forAdd");
        GoogleMobileAdsDemoScript admob = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
        // Runs on every collision, before the box and tag tests.
        admob.showI();

        if (inBox == true)
        {
            GameObject work = GameObject.Find("Main Camera");
            drive mai = work.GetComponent<drive>();
            timer tim = work.GetComponent<timer>();

            // Its own tag m4car0 is absent, so cars of its kind do not end the round.
            if (col.gameObject.tag == "m4car90" || col.gameObject.tag == "m4car180" || col.gameObject.tag == "m4bus" || col.gameObject.tag == "m4car2180" || col.gameObject.tag == "m4car_90")
			{
                mai.main.enabled = false;
                mai.Gameover.enabled = true;
                // A tim.a of 9 gives 900.
                int total = tim.a * 100;
                mai.yourscore.text = total.ToString();

                float HighScore = PlayerPrefs.GetFloat("highScore");
                if (HighScore < total)
                {
                    // PlayerPrefs.GetFloat gives 0 for a missing key, so any positive first score
                    // is kept.
                    PlayerPrefs.SetFloat("highScore", total);
                }
                float scores = PlayerPrefs.GetFloat("highScore");
                mai.highscore.text = scores.ToString("0");

                // Freezes physics and scaled time after the game-over panel is shown.
                Time.timeScale = 0;
            }
        }
    }
}
