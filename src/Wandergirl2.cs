/*
 * Moves the object along its local forward axis at speed units per second and eases its Euler
 * angles toward targetRotation each frame. Awake zeroes the rotation and starts an endless
 * coroutine that refreshes heading and targetRotation every directionChangeInterval seconds.
 */
using UnityEngine;
using System.Collections;


public class Wandergirl2 : MonoBehaviour
{

	private float heading;
	private Vector3 targetRotation;

	public float speed = 0.3f;
	public float directionChangeInterval = 1;
	public float maxHeadingChange = 30;


	void Awake()
	{
		transform.eulerAngles = new Vector3(0, 0, 0);

		StartCoroutine(NewHeading());
	}


	void Update()
	{


        // The blend factor is deltaTime times the interval, e.g. 1/60 × 1 ≈ 0.017 per frame.
        transform.eulerAngles = Vector3.Slerp(transform.eulerAngles, targetRotation, Time.deltaTime * directionChangeInterval);
        transform.Translate(Vector3.forward * speed * Time.deltaTime);    // go forward
	}


	IEnumerator NewHeading()
	{
		while (true)
		{
			NewHeadingRoutine();
			yield return new WaitForSeconds(directionChangeInterval);
		}
	}


	void NewHeadingRoutine()
	{
		// E.g. heading 10, change 30: floor 0 (clamped from -20), ceil 40.
		var floor = Mathf.Clamp(heading - maxHeadingChange, 0, 360);
		var ceil  = Mathf.Clamp(heading + maxHeadingChange, 0, 360);
		heading = Random.Range(floor, ceil);
        targetRotation = new Vector3(0, 0, 0);
    }
}
