/*
 * Each frame, sizes this element to realwidth by realheight, scaled by the smaller of the parent's
 * ratios to 1032×600 so it fits undistorted.
 */
using UnityEngine;

public class BTScale : MonoBehaviour {

	public RectTransform parentsize;

	public float realwidth = 0;
	public float realheight = 0;

	void Update () {
		float scalex = parentsize.rect.width/ 1032f;
		float scaley = parentsize.rect.height / 600f;

		float scalevalue = 0;
		// For a 2064×900 parent the ratios are 2 and 1.5, so 1.5 is used.
		if (scalex < scaley) {
			scalevalue = scalex;
		} else {
			scalevalue = scaley;
		}
		gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(realwidth * scalevalue, realheight * scalevalue);
	}
}
