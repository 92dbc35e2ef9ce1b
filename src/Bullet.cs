/*
 * Moves a bullet in a straight line from where it stands to a target over a set time, then spawns
 * an optional impact effect and destroys itself. FlyTo starts the flight, Update drives it, and
 * OnHit ends it.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	public bool isFlying = false;

	[SerializeField]
	private Transform m_ImpactVFX;

	private bool m_IsHit = false;

	private Vector3 m_Target;

	private Vector3 m_StartPos;

	private float m_EndTime;

	private float m_Duration = 1.0f;

	// Update is called once per frame
	void Update () 
	{
		if (isFlying)
		{
			// The lerp runs from target to start with a factor falling from 1 to 0, so the bullet
			// moves forward; with duration 2, one second in gives 0.5, the halfway point.
			transform.position = Vector3.Lerp(m_Target, m_StartPos, (m_EndTime - Time.time) / m_Duration);
			if (m_EndTime <= Time.time)
			{
				OnHit();
			}
		}
	}

	public void FlyTo(Vector3 position, float duration)
	{
		transform.LookAt(position);

		m_Target = position;
		m_StartPos = transform.position;

		isFlying = true;
		m_EndTime = Time.time + duration;
		m_Duration = duration;
	}

	public void OnHit()
	{
		// The flag stops a second OnHit call from spawning the effect twice.
		if (!m_IsHit)
		{
			m_IsHit = true;
			isFlying = false;

			if (m_ImpactVFX != null)
			{
				Instantiate(m_ImpactVFX, gameObject.transform.position, Quaternion.identity);
			}			
			Destroy(gameObject);
		}
	}
}
