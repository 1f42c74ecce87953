/*
 * Each frame, sizes this RectTransform to match the assigned parent's rect.
 */
using UnityEngine;

public class BGScale : MonoBehaviour {

	public RectTransform parentsize;

	void Update () {
		gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(parentsize.rect.width, parentsize.rect.height);
	}
}
