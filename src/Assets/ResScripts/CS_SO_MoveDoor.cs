/*
 * Slides this transform for duration seconds when a wave starts, with velocity rising by aSpeed
 * each second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SO_MoveDoor : MonoBehaviour
{
    public Vector3 speed;
    public Vector3 aSpeed;
    public float duration = 1.0f;

    void Start()
    {
        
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
        while (Time.time < endTime)
        {
            // Translate works in local space by default, so speed is measured along this object's
            // own axes.
            transform.Translate(speed * Time.deltaTime);
            speed += aSpeed*Time.deltaTime;
            yield return null;
        }
    }
}
