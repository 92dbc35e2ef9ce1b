/*
 * Moves a lobby model along the points of a path, facing each interpolated position, at a pace set
 * by the path's length value. It stops moving to play a summon animation when it comes near the
 * path's action point or when a ray hits its model. SetPath resets all progress and needs at least
 * two points. finishPath tells the owner to assign a new path.
 */
using UnityEngine;
using System.Collections;

public class LobbyAgent : MonoBehaviour {
	public bool finishPath;
	[SerializeField]private ModelUI m_Model;
	[SerializeField]private LobbyRandomAgentPath m_Path;
	int m_CurrentPoint = 0;
	float m_Time = 0;
	bool m_InAction = false;
	bool m_FinishAction = false;
	float m_Length;

	void Start(){
	}

	void Update(){
		if(m_Path == null || finishPath || m_InAction)
			return;

		m_Time += Time.deltaTime;
		// m_Length is the time in seconds for the current segment, so progress goes from 0 to 1
		// over that time.
		float progress = Mathf.Clamp01 (m_Time / m_Length);
		Vector3 posForward = Vector3.Lerp (m_Path.points[m_CurrentPoint].position, m_Path.points[m_CurrentPoint + 1].position, progress);

		transform.LookAt (posForward);
		transform.position = posForward;

		// Clamp01 returns exactly 1 once the time exceeds m_Length, so this equality test is
		// reliable.
		if (progress == 1) {
			m_CurrentPoint++;
			m_Time = 0;
			if (m_CurrentPoint == m_Path.points.Count - 1) {
				finishPath = true;
			} else {
				// Segment time is the segment's share of the path distance times the path's length
				// value. For example, a 20-unit segment on a 100-unit path with length 10 takes 2
				// seconds.
				m_Length = (m_Path.points [m_CurrentPoint + 1].position - m_Path.points [m_CurrentPoint].position).magnitude / m_Path.TotalLength * m_Path.length;
			}
		} else {
			// m_FinishAction limits the proximity action to once per path. SetPath clears it
			// again.
			if((posForward-m_Path.actionPoint.position).magnitude<10.0f && !m_FinishAction){
				m_InAction = true;
				StartCoroutine(actionCoroutine());
			}
		}
	}

	public void CreateModel(int modelID)
	{
		m_Model.Set (modelID);
	}
	public void AddShadow(Transform _shadow){
		if(_shadow == null)
			return;

		Transform instance = Instantiate(_shadow) as Transform;
		instance.parent = transform;
		instance.localPosition = Vector3.zero;
		instance.localRotation = Quaternion.identity;
	}

	public void SetPath(LobbyRandomAgentPath path){
		m_Path = path;
		transform.position = path.points [0].position;
		m_CurrentPoint = 0;
		m_Length = (m_Path.points [m_CurrentPoint + 1].position - m_Path.points [m_CurrentPoint].position).magnitude / m_Path.TotalLength * m_Path.length;
		m_Time = 0;
		finishPath = false;
		m_InAction = false;
		m_FinishAction = false;
	}

	public bool IntersectRay(Ray _ray){
		bool ret = false;
		if (m_Model != null) {
			ret = m_Model.IntersectRay(_ray);
		}

		// A hit starts the action even after the proximity action has played, but never while one
		// is already running.
		if (ret && !m_InAction) {
			m_InAction = true;
			StartCoroutine(actionCoroutine());
		}

		return ret;
	}

	/// <summary>
	/// Waits for the duration returned by the summon animation, then resumes the move animation and
	/// lets Update continue the path.
	/// </summary>
	System.Collections.IEnumerator actionCoroutine(){
		float time = m_Model.DoAnimation(AnimationGroup.ClipType.Clip_Attack_Summon);
		yield return new WaitForSeconds(time);
		m_Model.DoAnimation(AnimationGroup.ClipType.Clip_Move1);
		m_InAction = false;
		m_FinishAction = true;
	}
}
