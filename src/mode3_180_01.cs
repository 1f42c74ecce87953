/*
 * Moves one car along negative z after it is tapped, and ends the round when it hits listed
 * traffic inside the box3 area. Each frame, Update first calls generatetraffic, which puts the car
 * back at its start once it is past the line. Update then reads taps, sets the velocity and pushes
 * the body. A tap on an object tagged m3car2180 sets GasOn and p, plays a sound and the smoke, and
 * adds one to the counter in drive on the Main Camera; the reset clears GasOn and p and stops the
 * smoke. OnTriggerEnter and OnTriggerExit keep inBox, which OnCollisionEnter needs before it ends
 * the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class mode3_180_01 : MonoBehaviour
{
    public Rigidbody rb;
    float MySpeed;
    public float MinSpeed;
    float SpeedLimit;
    /// <summary>
    /// GasOn makes Update grow the speed instead of holding it at MinSpeed; inBox is read only by
    /// OnCollisionEnter.
    /// </summary>
    bool GasOn, inBox;
    float LastCarZ;
    /// <summary>
    /// 0 while the car waits for a tap and 1 after one; taps are ignored while it is 1, so each run
    /// is counted once.
    /// </summary>
    public int p;
    public ParticleSystem dhuvado;

    // Use this for initialization
    void Start()
    {
        // Overwrites any value set on the public field in the Inspector.
        MinSpeed = 2;
        SpeedLimit = 150;
        dhuvado.Stop();
    }

    // Update is called once per frame
    void Update()
    {

        GameObject maincam = GameObject.Find("Main Camera");
        drive driveScript = maincam.GetComponent<drive>();
        // Runs before input, so a tap in the same frame as a reset acts on the car that is already
        // back at its start with p at 0.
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
                    // The check is on the tag, not on this object, so a tap on any object with
                    // this tag starts this car.
                    if (hit.transform.gameObject.tag == "m3car2180")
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

        // Refreshed every frame, including frames without taps.
        driveScript.aaa.text = driveScript.no.ToString();
        MySpeed = rb.velocity.magnitude;

        if (GasOn || Input.GetKey("up"))
        {
            // Grows the speed by 0.9% per frame; after 100 frames it is about 2.45 times larger.
            rb.velocity = rb.velocity * 1.009f;
        }
        else
        {
            // Holds the speed at exactly MinSpeed along the current heading; a zero velocity stays
            // zero, because its normalized form is zero.
            rb.velocity = rb.velocity.normalized * MinSpeed;
        }

        Vector3 force = new Vector3(0, 0, -10);
        // The push adds velocity in the physics step, so it tilts the next frame's heading toward
        // negative z.
        rb.AddForce(force);




    }

    /// <summary>
    /// Resets this car once its own z is past the line.
    /// </summary>
    void generatetraffic()
    {
        GameObject[] anotherPrefab = GameObject.FindGameObjectsWithTag("m3car2180");
        foreach (GameObject car in anotherPrefab)
        {
            LastCarZ = this.transform.position.z;
            // If no tagged object is found, the loop body never runs and there is no reset. After
            // one reset z is 175, so later passes in the same call do not reset again.
            if (LastCarZ < 153.5f)
            {
                transform.rotation = Quaternion.Euler(0, 180, 0);
                GasOn = false;
                dhuvado.Stop();
                p = 0;
                transform.position = new Vector3(10.18f, 47.8f, 175);
            }
        }
    }

    /// <summary>
    /// inBox is true only while this car is inside the box3 crossing area.
    /// </summary>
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
        // Runs on every collision, before the box and tag checks.
        admob.showI();

        if (inBox == true)
        {
            GameObject work = GameObject.Find("Main Camera");
            drive mai = work.GetComponent<drive>();
            timer tim = work.GetComponent<timer>();

            if (col.gameObject.tag == "m3car-90" || col.gameObject.tag == "m3car0" || col.gameObject.tag == "m3amb_90" || col.gameObject.tag == "m3bus" || col.gameObject.tag == "m3car90")
            {
                mai.main.enabled = false;
                mai.Gameover.enabled = true;
                // The score is tim.a times 100, so an a of 7 gives 700.
                int total = tim.a * 100;
                mai.yourscore.text = total.ToString();

                // GetFloat returns 0 when the key was never set, so the first round with a score
                // above 0 sets the record.
                float HighScore = PlayerPrefs.GetFloat("highScore");
                if (HighScore < total)
                {
                    PlayerPrefs.SetFloat("highScore", total);
                }
                float scores = PlayerPrefs.GetFloat("highScore");
                mai.highscore.text = scores.ToString("0");

                // With the time scale at 0, physics steps and scaled-time waits stop, so the scene
                // freezes behind the game-over panel.
                Time.timeScale = 0;
       
            }
        }
    }

}
