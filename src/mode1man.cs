/*
 * Makes "mode1man" walkers run when tapped, sends this walker back to its start past z 180, and
 * ends the run when it collides with one of eight listed tags. Update calls generatetraffic before
 * reading touches. "forSound", "forAdd" and "Main Camera" are found by name on every use.
 */
using UnityEngine;
using UnityEngine.UI;

public class mode1man : MonoBehaviour {

    bool GasOn;
    float LastCarZ = 0;


    void Start()
    {




    }

    void Update()
    {
        generatetraffic();
        foreach (Touch touch in Input.touches)
        {
            // Only a touch in its Began phase reacts, so a held finger fires once.
            if (touch.phase == TouchPhase.Began)
            {
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {

                    // The object hit by the ray, not this one, gets clip "Take 002", the male
                    // voice and WanderMale1 speed 1.1.
                    if (hit.transform.gameObject.tag == "mode1man")
                    {
                        GameObject man = hit.transform.gameObject;
                        WanderMale1 player = man.GetComponent<WanderMale1>();
                        man.GetComponent<Animation>().Play("Take 002");
                        GameObject soundGameObject = GameObject.Find("forSound");
                        BGSound mySound = soundGameObject.GetComponent<BGSound>();
                        mySound.manvoiceon();
                        man.GetComponent<Animation>().Stop("Take 001");
                        player.speed = 1.1f;
                    }


                }
            }
        }

    }
    void generatetraffic()
    {

        // The body reads only this object's z, once per "mode1man" object; at z 181 the first pass
        // moves it to z 165, so later passes skip. With no such objects nothing resets.
        foreach (GameObject tmpEnemy in GameObject.FindGameObjectsWithTag("mode1man"))
        {
            LastCarZ = this.transform.position.z;
            // Past z 180, this walker gets its walk clip and speed 0.3 back and returns to the
            // start unrotated.
            if (LastCarZ > 180)
            {
                GameObject man = this.gameObject;
                WanderMale1 player = man.GetComponent<WanderMale1>();
                man.GetComponent<Animation>().Stop("Take 002");
                man.GetComponent<Animation>().Play("Take 001");
                GameObject soundGameObject = GameObject.Find("forSound");
                BGSound mySound = soundGameObject.GetComponent<BGSound>();
                mySound.manvoiceoff();
                player.speed = 0.3f;
                transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
                GasOn = false;
                transform.position = new Vector3(35.28f, 47.52f, 165f);
            }
        }
    }
    void OnCollisionEnter(Collision col)
    {
		// The ad call runs on every collision, before the tag check.
		GameObject forAdd = GameObject.Find("forAdd");
		GoogleMobileAdsDemoScript admob = forAdd.GetComponent<GoogleMobileAdsDemoScript>();
		admob.showI ();
        GameObject maincam = GameObject.Find("Main Camera");
        drive driveScript = maincam.GetComponent<drive>();
        timer scoretimer = maincam.GetComponent<timer>();

        if (col.gameObject.tag == "Enemy2" ||
             col.gameObject.tag == "left2"
            || col.gameObject.tag == "right2"
            || col.gameObject.tag == "right1"
            || col.gameObject.tag == "Enemy1"
            || col.gameObject.tag == "forward1"
            || col.gameObject.tag == "left1"
            || col.gameObject.tag == "amb2"
            )
        {
            driveScript.main.enabled = false;
            driveScript.killman.enabled = true;
            // E.g. timer a = 7 gives 700; a stored 500 is replaced, and GetFloat gives 0 when no
            // high score is saved yet. The same "highScore" key is shared with the other walker
            // scripts.
            int score = scoretimer.a * 100;
            driveScript.manyourscore.text = score.ToString();

            float highscore = PlayerPrefs.GetFloat("highScore");
            if (highscore < score)
            {
                PlayerPrefs.SetFloat("highScore", score);
            }

            float highscore1 = PlayerPrefs.GetFloat("highScore");
            driveScript.manhighscore.text = highscore1.ToString("0");
            // With time scale 0, deltaTime is 0, so walkers stop moving, yet Update still reads
            // touches.
            Time.timeScale = 0;
        }

    }
}
