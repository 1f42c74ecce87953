using UnityEngine;

public class cam : MonoBehaviour {

    private int mode;

    public Camera cam1;
    public Camera cam2;
    // Use this for initialization
    void Start () {
        // Mode is set before this scene; any value other than 1 or 2 leaves both cameras
        // unchanged.
        mode = PlayerPrefs.GetInt("mode");
        if (mode == 1)
        {
            cam1.enabled = true;
            cam2.enabled = false;
        }
        if (mode == 2)
        {
            cam1.enabled = false;
            cam2.enabled = true;
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
