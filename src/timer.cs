/*
 * Counts whole seconds in a through a coroutine on scaled time, so pausing stops it, and shows
 * mm:ss each frame; a = 125 shows 02:05.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class timer : MonoBehaviour {

	public int a;
	public Text time;
    // Use this for initialization
    void Start () {
        StartCoroutine("count");
	}
	void Update () {
        int minutes = a / 60;
        int seconds = a%60;
		time.text=minutes.ToString("00")+":"+seconds.ToString("00");
	}
	private IEnumerator count()
	{
		while(true)
		{
			yield return new WaitForSeconds(1);
			a++;
		}

    }
}
