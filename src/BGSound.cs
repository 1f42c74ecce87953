/*
 * Keeps one persistent set of game audio sources and starts or stops them when other scripts call
 * it through the forSound object. Music methods play only when PlayerPrefs CityTruck_Music is 1,
 * and effect methods only when CityTruck_Sound is 1. A missing key reads as 0, so nothing plays
 * until a setting is saved. Stop methods ignore both settings.
 */
using UnityEngine;

public class BGSound : MonoBehaviour
{
    public AudioSource playArea;
    public AudioSource horn;
    public AudioSource manvoice;
    public AudioSource backgrnd;
    public AudioSource girlvoice;
    public AudioSource texi1;
    public AudioSource texi2;
    public AudioSource carpush;
    private static BGSound instance = null;
    public static BGSound Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        // The first BGSound to wake becomes the instance and survives scene loads. Any later copy,
        // such as one in a reloaded scene, destroys its whole GameObject so the sources never
        // double up.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }


    private bool EngineSoundOnOff = new bool();
    public bool IsACCELARATING = new bool();
    public float CurentSpeed = 30.0f;
    private int MAXSPEED = 150;
    // Use this for initialization
    void Start()
    {
        // These keys start at 0 on the first launch only, before splas sets "mmmm", so the
        // unlock and coins persist between launches.
        if (PlayerPrefs.GetInt("mmmm") == 0)
        {
            PlayerPrefs.SetInt("unlock2", 0);
            PlayerPrefs.SetInt("coin", 0);
        }
    }

    public void playAreaPlay()
    {
        if (PlayerPrefs.GetInt("CityTruck_Music") == 1)
        {
            // Skipping Play while the music is already playing keeps it running across repeated
            // calls instead of restarting it from the beginning.
            if (playArea.isPlaying)
                { }
            else
                playArea.Play();
        }
    }
    public void playAreaStop()
    {
        playArea.Stop();
    }
    public void hornplay()
    {
        // Effects restart on each call, since Play on a playing source starts it over.
        if (PlayerPrefs.GetInt("CityTruck_Sound") == 1)
            horn.Play();
    }
    public void hornStop()
    {
        horn.Stop();
    }
    public void texi1play()
    {
        if (PlayerPrefs.GetInt("CityTruck_Sound") == 1)
            texi1.Play();
    }
    public void texi1stop()
    {
        texi1.Stop();
    }

    public void texi2play()
    {
        if (PlayerPrefs.GetInt("CityTruck_Sound") == 1)
            texi2.Play();
    }
    public void texi2stop()
    {
        texi2.Stop();
    }
    public void manvoiceon()
    {
        if (PlayerPrefs.GetInt("CityTruck_Sound") == 1)
            manvoice.Play();
    }
    public void manvoiceoff()
    {
        manvoice.Stop();
    }
    public void backgrndOn()
    {
        if (PlayerPrefs.GetInt("CityTruck_Music") == 1)
        {
            if (backgrnd.isPlaying)
            { }
            else
                backgrnd.Play();
        }
    }
    public void backgrndOff()
    {
        backgrnd.Stop();

    }
    public void girlvoiceon()
    {
        if (PlayerPrefs.GetInt("CityTruck_Sound") == 1)
            girlvoice.Play();
    }
    public void girlvoiceoff()
    {
        girlvoice.Stop();
    }
    public void carpushplay()
    {
        if (PlayerPrefs.GetInt("CityTruck_Sound") == 1)
            carpush.Play();
    }
}
