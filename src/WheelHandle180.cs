/*
 * Spins this object about local x at 29880 degrees per second, forward.
 */
using UnityEngine;

public class WheelHandle180 : MonoBehaviour {

	void FixedUpdate () {
		transform.Rotate((29880 * Time.deltaTime), 0.0f, 0.0f);
	}
}
