/*
 * Spawns up to three agents for randomly chosen non-fragment cards the player owns. It hands out
 * paths in turn through a shared counter and gives a new path to each agent that has finished its
 * own. A ray is tested against the agents one by one until one reports a hit.
 */
using UnityEngine;
using System.Collections.Generic;

public class LobbyRandomAgent : MonoBehaviour {
	[SerializeField]
	private List<LobbyRandomAgentPath> m_Paths;
	[SerializeField]
	private Transform m_ModelPrefab;
	[SerializeField]
	private Transform m_ShadowPrefab;
	List<LobbyAgent> m_Agents = new List<LobbyAgent>();
	int idx = 0;
	// Use this for initialization
	void Start () {
		List<CardInfo> _cards = new List<CardInfo> (PlayerInfomation.Instance.CardData.Values);
		// createAgent increments idx, so idx counts the agents spawned. Fragment cards are dropped
		// without counting, and the loop ends early if the cards run out.
		while (idx < 3) {
			if(_cards.Count==0)
				break;
			int id = Random.Range(0, _cards.Count);
			if(!_cards[id].IsFragment) {
				createAgent(_cards[id].Data.ModelID);
			}
			_cards.RemoveAt(id);
		}
	}

	void Update () {
		foreach (LobbyAgent ob in m_Agents) {
			if (ob.finishPath) {
				// The same counter keeps advancing, so reassigned paths continue the rotation
				// after the spawn paths.
				ob.SetPath (m_Paths [idx++ % m_Paths.Count]);
			}
		}
	}

	private void createAgent(int modelID){
		LobbyRandomAgentPath path = m_Paths[idx++ % m_Paths.Count];
		Transform instance = Instantiate (m_ModelPrefab, path.points [0].position, Quaternion.identity) as Transform;
		LobbyAgent agent = instance.GetComponent<LobbyAgent> ();
		agent.CreateModel (modelID);
		agent.AddShadow (m_ShadowPrefab);
		agent.SetPath (path);
		m_Agents.Add(agent);
	}

	public bool IntersectRay(Ray _ray){
		bool ret = false;
		foreach (LobbyAgent agent in m_Agents) {
			ret = agent.IntersectRay(_ray);
			if(ret)
				break;
		}
		return ret;
	}
}
