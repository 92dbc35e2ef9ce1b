/*
 * Turns a mouse drag into an attack. Pressing over the Control layer starts a flick; dragging
 * picks the nearest spawn point in the row chosen by cursor height and draws a curved aim line to
 * it. Releasing fires onControlEnd with a target, a power and the vertical drag as speed, or
 * shakes the ball and re-arms if no point is selected. SetBall must supply the ball first, since
 * the line and the shake use it. Each shot turns flicking off until SetEnable(true).
 */
using UnityEngine;
using System.Collections;

public class FlickControl : MonoBehaviour {

	public delegate void controlEndDelegate(Vector3 _direction,  AgentUnity _target, int _hitPower, int _speed);

	[SerializeField]
	private float m_moveduration = 1.0f;

	[SerializeField]
	private float m_launchDistance = 10.0f;

	private bool m_canFlick;

	private bool m_startFlick = false;

	private float m_initTime;

	private Vector3 m_flickDirection;

	[SerializeField]
	private float m_SpeedPoint = 3;

	[SerializeField]
	private Transform m_fireballInitPos;

	[SerializeField]
	private float m_MaxAngle = 70;

	private float m_flickspeed;

	private GameObject m_FireBall;

	[SerializeField]
	private float m_SpeedY = 3;

	private bool m_nextNewBall = true;

	private Tunnel m_Tunnel;

	private LineRenderer m_Line;

	private SpawnPointUnity m_Nearest;

	private Vector3 m_initPos = Vector3.zero;

	private int m_Ypos;

	public bool CanFlick
	{
		get {return m_canFlick;}
	}

	public event controlEndDelegate onControlEnd;

	// Update is called once per frame
	void Update () 
	{
		if(m_canFlick)
		{
			// Presses over UI are ignored; only a ray that hits the Control layer within 1000
			// units starts a flick.
			if(Input.GetMouseButtonDown(0) && !GameUI.instance.IsClickOnUI)
			{
				Ray ray = MainGameUnity.instance.MainCamera.camera.ScreenPointToRay(Input.mousePosition);

				int layerHit = (1 <<(LayerMask.NameToLayer("Control")));

				if (Physics.Raycast(ray, 1000, layerHit))
				{
					m_initPos = Input.mousePosition;
					m_initTime = Time.time;
					
					m_startFlick = true;
				}
			}
			
			if(m_startFlick)
			{
				var position = Input.mousePosition;

				// The target is recomputed every frame while the button is held.
				var near = findTarget(position);

				if(Input.GetMouseButtonUp(0))
				{					
					// deltaX holds the vertical drag in pixels and becomes the flick speed;
					// pressing at y=200 and releasing at y=500 gives 300.
					float deltaX = position.y - m_initPos.y;
					float deltaY = Time.time - m_initTime;
					m_flickspeed = deltaX;
					m_flickDirection = (position - m_initPos).normalized;

					if (m_Line != null)
					{
						Destroy(m_Line.gameObject);
					}

					// m_Nearest is the last point picked while dragging. It is null if the cursor
					// ended in the bottom fifth of the screen or no usable point was found, and
					// then the flick is cancelled.
					if (m_Nearest == null)
					{
						retry();
						return;
					}

					shoot();
					GameUI.instance.SetSlider(m_flickspeed);
				}
				else if (near != m_Nearest)
				{
					m_Nearest = near;
					if (m_Line != null)
					{
						Destroy(m_Line.gameObject);
					}
					drawPath();
				}
			}
		}
	}

	public void SetBall(ElementBall ball)
	{
		m_FireBall = ball.gameObject;

		UISoundManager.instance.Play("Attack-Appear");
	}

	private void retry()
	{
		m_startFlick = false;
		m_canFlick = false;

		StartCoroutine(shakeCoroutine());
	}

	private System.Collections.IEnumerator shakeCoroutine()
	{
		// The ball's tween plays for half a second; then the ball snaps back to its local origin
		// and flicking is allowed again.
		m_FireBall.GetComponent<NGUITweener>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		m_FireBall.GetComponent<NGUITweener>().enabled = false;
		m_FireBall.transform.localPosition = Vector3.zero;

		m_canFlick = true;
	}

	private void drawPath()
	{
		if (m_Nearest == null)
		{
			return;
		}

		var line = (Instantiate(VFXManager.Instance.linePrefab) as Transform);
		line.parent = m_FireBall.transform.parent;
		line.position = m_FireBall.transform.position;
		line.localRotation = Quaternion.identity;
		line.localScale = Vector3.one;
		
		m_Line = line.GetComponent<LineRenderer>();
		m_Line.SetVertexCount(100);

		// The curve ends at the agent's model centre when the point holds an agent, but the
		// control point is built from the spawn point's position; the upper row lifts it by
		// another 10 units.
		var target = m_Nearest.Agent == null ? m_Nearest.transform.position : m_Nearest.Agent.ModelCenter;
		var start = line.position;
		var mid = (start + m_Nearest.transform.position) / 2 + new Vector3(0, 10, 0);
		if (m_Ypos == 1)
		{
			mid += new Vector3(0, 10, 0);
		}

		// Draws a quadratic Bézier over 100 vertices; squaring t bunches samples near the start,
		// so vertex 50 sits at about t=0.255.
		for (int i = 0; i < 100; i++)
		{
			float t = (float)i / 99;
			t = Mathf.Clamp01(t);			
			t *= t;

			var pos = (1 - t) * (1 - t) * start + (1 - t) * t * 2 * mid + t * t * target;
			
			m_Line.SetPosition(i, pos);			
		}
	}	

	private SpawnPointUnity findTarget(Vector3 mousePos)
	{
		// Mouse y counts from the bottom: the lowest 20% selects nothing, and above 35% selects
		// the upper row (indices 3 to 5) instead of the lower one (0 to 2). With a height of 1000,
		// y=400 gives the upper row.
		if (mousePos.y < (float)Screen.height * 0.2f)
		{
			return null;
		}

		int ypos = 0;
		if (mousePos.y > (float)Screen.height * 0.35f)
		{
			ypos = 1;
		}
		m_Ypos = ypos;

		var spoints = MainGameUnity.instance.CurrentTunnel.spawnPoint;

		float dist = 999;
		SpawnPointUnity nearest = null;
		bool m = false;
		for (int i = 0; i < 3; i++)
		{
			var point = spoints[i + ypos * 3];
			// Points marked flickIgnore are skipped unless an agent stands on them. The point
			// closest in screen distance wins, and since the search starts from 999 pixels, a
			// point at least that far away is never chosen.
			if (point.flickIgnore && point.Agent == null) 
			{
				continue;
			}

			Vector3 scrpos = MainGameUnity.instance.MainCamera.camera.WorldToScreenPoint(point.transform.position);

			var val = Vector3.Distance(scrpos, mousePos);
			if (dist > val)
			{
				dist = val;
				nearest = point;
			}
		}
		return nearest;
	}

	private void shoot()
	{		
		if (m_Nearest != null)
		{
			if (m_Nearest.Agent != null)
			{
				// An agent on the point is hit directly at power 100.
				onControlEnd.Invoke(m_Nearest.Agent.ModelCenter, m_Nearest.Agent, 100, (int)m_flickspeed);
			}
			else
			{
				// An empty point aims at the nearest agent that is neither on team 0 nor fake.
				// Power is 50 minus that distance, so an agent 20 units away gives 30, and a
				// farther one gives a negative power.
				var agents = MainGameUnity.instance.agentDict;
				AgentUnity target = null;
				float dist = 10000.0f;
				foreach (var it in agents)
				{
					if (it.Value.Agent.teamId == 0 || it.Value.IsFake)
					{
						continue;
					}

					var target_temp = it.Value;

					var dist_temp = (target_temp.transform.position - m_Nearest.transform.position).magnitude;
					
					if (dist_temp < dist)
					{
						target = target_temp;
						dist = dist_temp;
					}
				}
				onControlEnd.Invoke(m_Nearest.transform.position, target, (int)(50 - dist), (int)m_flickspeed);
			}

			// Flicking stays off after a shot until SetEnable(true) re-arms it.
			m_canFlick = false;
		}

		m_startFlick = false;
	}

	public void SetEnable(bool _val)
	{
		// Disabling stops Update but leaves m_canFlick unchanged; enabling always re-arms it.
		enabled = _val;
		if (_val)
		{
			m_canFlick = true;
		}
	}
}
