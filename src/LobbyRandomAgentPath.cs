/*
 * Holds an ordered list of waypoint transforms and, on each read, sums the straight-line distances
 * between consecutive points; fewer than two points give 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class LobbyRandomAgentPath : MonoBehaviour {
	public List<Transform> points;
	public Transform actionPoint;
	public float length = 10f;

	public float TotalLength {
		get {
			float ret = 0;
			for(int i=1;i<points.Count;i++){
				ret += (points[i-1].position - points[i].position).magnitude;
			}
			return ret;		
		}
	}
}
