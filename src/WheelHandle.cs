/*
 * Spins this object about local x at 29880 degrees per second, backward.
 */
using UnityEngine;

public class WheelHandle : MonoBehaviour {

	void FixedUpdate () {
		transform.Rotate(-(29880 * Time.deltaTime), 0.0f, 0.0f);
	
	}
}
