/*
 * Flies a projectile along a three-point iTween path that arches 7 units above the midpoint,
 * reaching its target in one second and calling OnHit at the end. A target set by SetTarget is
 * kept unless FlyTo is forced. On hit, real balls spawn the impact effect and destroy themselves,
 * while fake ones only stop flying.
 */
using UnityEngine;

public class ElementBall : MonoBehaviour {

	public bool isFlying = false;

	[SerializeField]
	private Transform m_ImpactVFX;

	[SerializeField]
	private GameObject m_Tail;

	[SerializeField]
	private bool m_IsFake = false;

	private bool m_IsHit = false;

	private Vector3 m_Target;

	public Vector3 Target
	{
		get {return m_Target;}
	}

	private bool m_Inited = false;

	// Use this for initialization
	void Start () {
	
	}

	public void SetTarget(Vector3 pos)
	{
		m_Target = pos;
		m_Inited = true;
	}

	private float m_EndTime;

	public void FlyTo(Vector3 position, bool force)
	{
		// After SetTarget(A), FlyTo(B, false) still flies to A; passing force, or never calling
		// SetTarget, uses the given position.
		if (force || !m_Inited)
		{
			m_Target = position;
		}

		Vector3[] hashTable = new Vector3[3];
		
		hashTable[0] = transform.position;
		hashTable[1] = ((m_Target + transform.position) / 2) + new Vector3(0, 7, 0);	
		hashTable[2] = m_Target;

		// iTween calls OnHit by name through oncomplete, so the method name must match this
		// string.
		iTween.MoveTo(gameObject, iTween.Hash(
								"path", hashTable,        
								"time", 1.0f,        
								"easetype", iTween.EaseType.linear,
								"oncomplete", "OnHit"
								));

		isFlying = true;

		if (m_Tail != null)
		{
			m_Tail.SetActive(true);
		}
	}

	public void OnHit()
	{
		// The guard keeps a repeated OnHit from spawning a second effect.
		if (!m_IsHit)
		{
			m_IsHit = true;
			isFlying = false;

			if (!m_IsFake)
			{
				Instantiate(m_ImpactVFX, gameObject.transform.position, Quaternion.identity);
				Destroy(gameObject);
			}
		}
	}	
}
