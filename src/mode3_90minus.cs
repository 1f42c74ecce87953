/*
 * Drives one car along negative x after it is tapped, and on each reset closes and later reopens
 * the Cube6 collider. generatetraffic runs at the top of each Update; when the car drops below x
 * 3, it starts cubee2, puts the car back at x 25 and keeps the new cubee run in cubeOpening.
 * cubee2 first stops the cubee left by the previous reset, so only the newest delay can turn Cube6
 * back into a trigger. Start launches carspeed, which raises MinSpeed once after 20 seconds. Taps
 * on an m3car-90 object start the car, and OnCollisionEnter ends the round on listed traffic while
 * inBox is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class mode3_90minus : MonoBehaviour
{
    public Rigidbody rb;
    float MySpeed;
    public float MinSpeed;
    float SpeedLimit;
    bool GasOn;
    float LastCarZ;
    bool inBox;
    public int p;
    public ParticleSystem dhuvado;
    /// <summary>
    /// The pending cubee of the last reset, which the next reset stops.
    /// </summary>
    private IEnumerator cubeOpening;

    // Use this for initialization
    void Start()
    {
        // Holds at 1 until carspeed raises it.
        MinSpeed = 1;
        SpeedLimit = 150;
        // The coroutine runs on this component and ends if the object is deactivated or destroyed
        // before the wait is over.
        StartCoroutine(carspeed());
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
            // Taps are read only while p is 0, which is the case from Start or a reset until the
            // next tap.
            if (p == 0 && touch.phase == TouchPhase.Began)
            {
                // The ray is cast from the touch the loop is visiting.
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.transform.gameObject.tag == "m3car-90")
                    {
                        GameObject forSound = GameObject.Find("forSound");
                        BGSound mySound = forSound.GetComponent<BGSound>();
                        mySound.texi2play();
                        GasOn = true;
                        dhuvado.Play();
                        p = 1;
                        // Adds to the tap total that drive holds for every car.
                        driveScript.no++;
                    }

                }
            }
        }

        driveScript.aaa.text = driveScript.no.ToString();
        MySpeed = rb.velocity.magnitude;

        if (GasOn || Input.GetKey("up"))
        {
            // Each frame with gas multiplies the speed by 1.009, so it keeps growing until the
            // reset.
            rb.velocity = rb.velocity * 1.009f;
        }
        else
        {
            // Until carspeed fires, the speed without gas is 1.
            rb.velocity = rb.velocity.normalized * MinSpeed;
        }

        Vector3 force = new Vector3(-10, 0, 0);
        // Pushes toward negative x; the added velocity shows in the next frame.
        rb.AddForce(force);
    }

    IEnumerator carspeed()
    {
        // This is a scaled-time wait, so it does not advance while Time.timeScale is 0 after a
        // game over.
        yield return new WaitForSeconds(20);
        // From then on, the speed without gas is 1.8 instead of 1.
        MinSpeed = 1.8f;
    }

    IEnumerator cubee()
    {
        yield return new WaitForSeconds(3.5f);
        GameObject cub = GameObject.Find("Cube6");
        // As a trigger, Cube6 no longer blocks bodies; they pass through it.
        cub.transform.GetComponent<Collider>().isTrigger = true;
        StopCoroutine(cubee2());
    }

    /// <summary>
    /// Stops the opening that an earlier reset left pending, and makes Cube6 solid again at the
    /// next possible frame after a reset.
    /// </summary>
    IEnumerator cubee2()
    {
        // Runs synchronously inside StartCoroutine, before the caller reassigns cubeOpening, so it
        // stops the old delay and not the new one.
        if (cubeOpening != null) StopCoroutine(cubeOpening);
        // A zero wait still moves the rest to a later frame, so Cube6 turns solid just after the
        // reset frame.
        yield return new WaitForSeconds(0.0f);
        GameObject cub = GameObject.Find("Cube6");
        cub.transform.GetComponent<Collider>().isTrigger = false;
    }


    /// <summary>
    /// When this car drops below x 3, Cube6 is made solid and the car returns to x 25; 3.5 seconds
    /// later Cube6 turns back into a trigger.
    /// </summary>
    void generatetraffic()
    {
        GameObject[] anotherPrefab = GameObject.FindGameObjectsWithTag("m3car-90");
        foreach (GameObject car in anotherPrefab)
        {
            LastCarZ = this.transform.position.x;
            // Example: at x 2.9 the car resets to x 25, which is above 3, so the other passes of
            // the loop leave it alone.
            if (LastCarZ < 3f)
            {
                // Must start before cubeOpening is reassigned; if it started later, its stop would
                // hit the fresh delay and Cube6 would stay solid.
                StartCoroutine(cubee2());
                transform.rotation = Quaternion.Euler(0, -90, 0);
                GasOn = false;
                dhuvado.Stop();
                p = 0;
                transform.position = new Vector3(25f, 47.843f, 163.52f);
                // Keeps the running enumerator so that the next reset's cubee2 can stop it; Cube6
                // becomes a trigger 3.5 seconds later unless another reset comes first.
                StartCoroutine(cubeOpening = cubee());
                GameObject forSound = GameObject.Find("forSound");
                BGSound mySound = forSound.GetComponent<BGSound>();
                mySound.texi2play();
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
        // Shows on any collision, whether or not the round ends.
        admob.showI();

        if (inBox == true)
        {
            GameObject work = GameObject.Find("Main Camera");
            drive mai = work.GetComponent<drive>();
            timer tim = work.GetComponent<timer>();

            // Its own tag m3car-90 is not in this list.
            if (col.gameObject.tag == "m3car0" || col.gameObject.tag == "m3amb_90" || col.gameObject.tag == "m3bus" || col.gameObject.tag == "m3car90" || col.gameObject.tag == "m3car180" || col.gameObject.tag == "m3car2180")
            {
                mai.main.enabled = false;
                mai.Gameover.enabled = true;
                // A tim.a of 5 gives a score of 500.
                int total = tim.a * 100;
                mai.yourscore.text = total.ToString();

                float HighScore = PlayerPrefs.GetFloat("highScore");
                if (HighScore < total)
                {
                    // Written only when the new score is strictly higher, so a tie keeps the old
                    // value.
                    PlayerPrefs.SetFloat("highScore", total);
                }
                float scores = PlayerPrefs.GetFloat("highScore");
                mai.highscore.text = scores.ToString("0");

                // Stops physics and scaled-time coroutines, including a pending cubee or carspeed.
                Time.timeScale = 0;
            }
        }
    }
}
