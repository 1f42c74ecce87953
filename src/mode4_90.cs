/*
 * Drives one car along positive x after it is tapped, with a higher crawl speed, and ends the
 * round when it hits listed m4 traffic inside box4. Update first calls generatetraffic, which
 * moves the car back to x -30 once it is past x -9. Update then handles taps, sets the speed and
 * pushes toward positive x. A tap on an m4car90 object starts the car: GasOn and p are set, a
 * sound and the smoke play, and the shared tap count in drive grows. cubee and cubee2 switch the
 * Cube1 collider to a trigger after 2 seconds or back to solid a frame later. inBox follows the
 * box4 trigger and gates the game-over code.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class mode4_90 : MonoBehaviour
{
    public Rigidbody rb;
    float MySpeed;
    public float MinSpeed;
    float SpeedLimit;
    bool GasOn;
    bool inBox;
    /// <summary>
    /// Stays 1 from a tap until the reset, so a second tap does nothing.
    /// </summary>
    public int p;
    float LastCarZ;
    public ParticleSystem dhuvado;

    // Use this for initialization
    void Start()
    {
        // With no gas this car holds a speed of 3, more than the others here.
        MinSpeed = 3f;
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
            // Only the first frame of a touch is tested, and only while the car waits.
            if (p == 0 && touch.phase == TouchPhase.Began)
            {
                // The ray is cast from the touch the loop is visiting.
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    // Any object with the m4car90 tag starts this car.
                    if (hit.transform.gameObject.tag == "m4car90")
                    {
                        GameObject forSound = GameObject.Find("forSound");
                        BGSound mySound = forSound.GetComponent<BGSound>();
                        mySound.texi2play();
                        GasOn = true;
                        dhuvado.Play();
                        p = 1;
                        // Counts into the total that drive keeps for every car.
                        driveScript.no++;
                    }

                }
            }
        }


        // The label updates every frame from the shared count.
        driveScript.aaa.text = driveScript.no.ToString();
        MySpeed = rb.velocity.magnitude;

        if (GasOn || Input.GetKey("up"))
        {
            // Each gas frame raises the speed by 0.9%, e.g. 3 becomes about 3.027.
            rb.velocity = rb.velocity * 1.009f;
        }
        else
        {
            // Without gas the speed is held at 3 along the present heading.
            rb.velocity = rb.velocity.normalized * MinSpeed;
        }

        Vector3 force = new Vector3(10, 0, 0);
        // Pushes toward positive x, the direction in which the reset waits for x to pass -9.
        rb.AddForce(force);
    }

    IEnumerator cubee()
    {
        // A 2-second scaled-time wait that stalls while the time scale is 0.
        yield return new WaitForSeconds(2f);
        GameObject cub = GameObject.Find("Cube1");
        // As a trigger, Cube1 lets bodies pass through.
        cub.transform.GetComponent<Collider>().isTrigger = true;
        StopCoroutine(cubee2());
    }

    IEnumerator cubee2()
    {
        // A zero wait defers the change to a later frame.
        yield return new WaitForSeconds(0.0f);
        GameObject cub = GameObject.Find("Cube1");
        // Cube1 becomes solid again and blocks bodies.
        cub.transform.GetComponent<Collider>().isTrigger = false;
        StopCoroutine(cubee());
    }


    /// <summary>
    /// Once this car passes x -9, it returns to x -30 facing 90 degrees.
    /// </summary>
    void generatetraffic()
    {
        GameObject[] anotherPrefab = GameObject.FindGameObjectsWithTag("m4car90");
        foreach (GameObject car in anotherPrefab)
        {
            LastCarZ = this.transform.position.x;
            // Example: at x -8.8 the car goes to (-30, 47.815, 163.54) facing 90 degrees; -30 is
            // below -9, so the remaining loop passes skip it.
            if (LastCarZ > -9)
            {
                transform.rotation = Quaternion.Euler(0, 90, 0);
                GasOn = false;
                dhuvado.Stop();
                p = 0;
                transform.position = new Vector3(-30f, 47.815f, 163.54f);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "box4")
        {
            // box4 entry enables the crash check.
            inBox = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "box4")
        {
            // Leaving box4 turns the check off.
            inBox = false;
        }
    }


    void OnCollisionEnter(Collision col)
    {
        GameObject forAdd = GameObject.Find("forAdd");
        GoogleMobileAdsDemoScript admob = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
        // The ad shows on every collision, in or out of the box.
        admob.showI();

        if (inBox == true)
        {
            GameObject work = GameObject.Find("Main Camera");
            drive mai = work.GetComponent<drive>();
            timer tim = work.GetComponent<timer>();

            // This car's own tag m4car90 is not listed.
            if (col.gameObject.tag == "m4car180" || col.gameObject.tag == "m4bus" || col.gameObject.tag == "m4car2180" || col.gameObject.tag == "m4car0" || col.gameObject.tag == "m4car_90")
            {
                mai.main.enabled = false;
                mai.Gameover.enabled = true;
                // A tim.a of 3 gives 300.
                int total = tim.a * 100;
                mai.yourscore.text = total.ToString();

                float HighScore = PlayerPrefs.GetFloat("highScore");
                if (HighScore < total)
                {
                    // Saved only when higher than the stored value.
                    PlayerPrefs.SetFloat("highScore", total);
                }
                float scores = PlayerPrefs.GetFloat("highScore");
                mai.highscore.text = scores.ToString("0");

                // Physics and timed waits halt.
                Time.timeScale = 0;
            }
        }
    }
}
