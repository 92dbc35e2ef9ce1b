/*
 * Holds a tunnel's spawn points, start and end transforms and length, with no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tunnel : MonoBehaviour
{
    public List<SpawnPointUnity> spawnPoint;
    public Transform startPosition;
    public Transform endPosition;
    public float length = 2000;

    void Start()
    {
    }
}
