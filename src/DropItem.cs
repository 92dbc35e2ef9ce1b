/*
 * Animates a dropped pickup. Set starts a coroutine that spawns the mesh under the holder and hops
 * the item along a sine arc. The item then waits for a click or a random 1–2 second timeout, plays
 * a sound and effect, adds its count to the DropNum total, and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class DropItem : MonoBehaviour {

	[SerializeField]
	private NGUILabel m_Text;

	[SerializeField]
	private Transform m_Holder;

	[SerializeField]
	private Transform m_Mesh;

	[SerializeField]
	private Transform m_PickVFX;

	private DropNum m_Target = null;

	private int m_Value;

	public void Set(int id, int count, DropNum target)
	{
		m_Target = target;
		m_Value = count;
		StartCoroutine(dropCoroutine());
	}

	private System.Collections.IEnumerator dropCoroutine()
	{
		var mesh = Instantiate(m_Mesh, m_Holder.position, Quaternion.identity) as Transform;
		mesh.parent = m_Holder;
		mesh.localScale = Vector3.one;
		mesh.localRotation = Quaternion.identity;

		float x = 0;
		Vector3 startPos = transform.position;
		// x runs from 0 to π at 5 per second, taking about 0.63 seconds; z moves forward by x, and
		// the height of sin(x)·8 peaks at 8 when x is π/2.
		while (x < Mathf.PI)
		{
			Vector3 pos = Vector3.zero;

			x += Time.deltaTime * 5;
			if (x > Mathf.PI)
			{
				x = Mathf.PI;
			}

			pos.z = x;
			pos.y = Mathf.Sin(x) * 8;

			transform.position = startPos + pos;

			yield return null;
		}

		float pickTime = Random.Range(1.0f, 2.0f) + Time.time;
		// A click during the arc sets m_Pick, so this wait then ends at once.
		while (Time.time <= pickTime && !m_Pick)
		{
			yield return null;
		}

		UISoundManager.instance.Play("UI_CoinPickup");
		Instantiate(m_PickVFX, m_Holder.position, Quaternion.identity);

		m_Target.Add(m_Value);

		Destroy(gameObject);
	}

	private bool m_Pick = false;
	void OnClick()
	{
		m_Pick = true;
	}
}
