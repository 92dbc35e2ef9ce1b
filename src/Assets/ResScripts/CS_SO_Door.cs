/*
 * Rotates this transform for duration seconds when a wave starts, with angular speed in degrees
 * per second rising by aSpeed each second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SO_Door : MonoBehaviour
{
    public Vector3 speed;
    public Vector3 aSpeed;
	public float duration = 1.0f;

	void Start () {
	
	}

	void OnNewWaveStart()
	{
		StartCoroutine(openCoroutine());
	}
	void OnNewWaveEnd()
	{
	}

	IEnumerator openCoroutine()
	{
		float endTime = Time.time + duration;
		// The loop is timed, not counted in frames: speed (0,90,0) with zero aSpeed turns about 90
		// degrees over a one-second duration.
		while (Time.time < endTime)
		{
			transform.Rotate(speed * Time.deltaTime);
            speed += aSpeed * Time.deltaTime;
			yield return null;
		}
	}
	IEnumerator closeCoroutine()
	{
		float endTime = Time.time + duration;
		Vector3 rspeed = -speed;
		while (Time.time < endTime)
		{
			transform.Rotate(rspeed * Time.deltaTime);
            rspeed -= aSpeed / 4 * Time.deltaTime;
            yield return null;
		}
	}
}
