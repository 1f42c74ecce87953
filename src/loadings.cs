/*
 * Loads the play scene asynchronously, showing progress as the scrollbar size.
 */
using UnityEngine;

public class loadings : MonoBehaviour {

	private AsyncOperation asy;
	public UnityEngine.UI.Scrollbar scr;

	void Start () {
		 asy = Application.LoadLevelAsync("play");
	}
	void Update () {
		scr.size = asy.progress;
	
	}
}
