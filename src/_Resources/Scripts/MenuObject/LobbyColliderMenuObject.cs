/*
 * Tells MenuObject that lobby colliders are on while this object exists: true in Awake and false
 * in OnDestroy.
 */
using UnityEngine;

public class LobbyColliderMenuObject : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        MenuObject.Instance.On_lobbyColliders(true);
	}

    void OnDestroy()
    {
        MenuObject.Instance.On_lobbyColliders(false);
    }

}
