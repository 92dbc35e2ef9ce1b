/*
 * Handles lobby touch input. A click first tests the lobby agents, then raycasts the Environment
 * layer and either highlights or reports the nearest collider, whose name is parsed as an object
 * ID. Vignette and collider events from MenuObject switch input on and off. Turning lobby
 * colliders off enables any blur effect, renders the camera into CameraTool's texture and then
 * disables the camera; turning them on reverses this. A nonzero tutorial ID limits clicks to the
 * object with that ID and blocks touch moves until a matching click resets it to zero.
 */
using UnityEngine;
using System.Collections;

public class LobbyMainCamera : MonoBehaviour {
	[SerializeField]
	private Camera m_Camera;

	public static LobbyMainCamera instance = null;

	MonoBehaviour[] vfxComponets = new MonoBehaviour[2];
	Transform m_Trans;
	LobbyRandomAgent lobbyAgents;
	int tutorialID;
	int culMask;

	bool BlackCollidersOn = true;

	bool m_LobbyCollidersOn = true;

	public bool lobbyCollidersOn {
		get {
			return m_LobbyCollidersOn;
		}
		set {
			m_LobbyCollidersOn = value;
			if(vfxComponets[0]!=null)
				vfxComponets[0].enabled = !value;
			if(vfxComponets[1]!=null)
				vfxComponets[1].enabled = !value;
			StartCoroutine(pauseCamera(!value));
		}
	}

	void Awake(){
		instance = this;
		culMask = m_Camera.cullingMask;
		m_Trans = m_Camera.transform;
		vfxComponets [1] = m_Trans.GetComponent<BlurEffect> ();
		lobbyAgents = GetComponent<LobbyRandomAgent> ();
		MenuObject.Instance.onVignette+=OnVignette;
		MenuObject.Instance.onlobbyColliders+=OnBlackColliders;

		Input.simulateMouseWithTouches = true;
	}

	void OnDestroy(){
		instance = null;
		MenuObject.Instance.onVignette-=OnVignette;
		MenuObject.Instance.onlobbyColliders-=OnBlackColliders;
		CameraTool.RenderToTexture (false);
	}

	public void SetTutorialFlag(int _id){
		tutorialID = _id;
	}

	public void SetPosition(float _Dis){
		PrefabManager.SetPosition (_Dis, m_Trans);
	}

	public void OnGUITouchMove(float _Dis){
		if(!lobbyCollidersOn || tutorialID > 0 || !BlackCollidersOn)
			return;
		PrefabManager.OnGUITouchMove (_Dis, m_Trans);
	}

	void OnVignette(bool isOn){
		// A vignette being shown means lobby colliders are off, which also pauses the camera
		// through the property setter.
		lobbyCollidersOn = !isOn;
		RimHighLight.OnHighLight(null);
	}

	void OnBlackColliders(bool isOn) {
		BlackCollidersOn = !isOn;
	}

	public void OnGUITouchClick (bool clicked, bool leaving)
	{
		if(!BlackCollidersOn)
			return;
		if (!lobbyCollidersOn)return;
		Ray ray = m_Camera.ScreenPointToRay (Input.mousePosition);

		if (lobbyAgents != null && lobbyAgents.IntersectRay (ray)) {
			RimHighLight.OnHighLight (null);
			return;
		}

		RaycastHit[] hits = Physics.RaycastAll(ray, 800.0f,1 << LayerMask.NameToLayer ("Environment"));

		if(hits.Length <= 0){
			RimHighLight.OnHighLight (null);
			return;
		}

		Transform collider = null;
		// Starting at the ray length lets any hit replace it, so the loop keeps the closest hit.
		float minDist = 800;
		foreach(RaycastHit hit in hits)
		{
			if(hit.distance < minDist)
			{
				collider = hit.transform;
				minDist = hit.distance;
			}
		}

		if(collider != null)
		{
			try {
				// A collider whose name is not an integer throws here, and the catch logs it
				// instead of highlighting.
				int ID = int.Parse (collider.name);
				if (tutorialID > 0 && tutorialID != ID) {
					return;
				}
				
				if (clicked) {
					RimHighLight.OnHighLight (null);
					MenuObject.Instance.On_LobbyMainCameraClick (ID);
					tutorialID = 0;
				} else {
					// Without a click, the object is highlighted while hovered and the highlight
					// is cleared when the pointer is leaving.
					RimHighLight.OnHighLight (leaving ? null : collider);
				}
			}catch {
				LogManager.Log_Error ("Lobby object collider is null!");
			}
		}
		else
			RimHighLight.OnHighLight (null);
	}

	/// <summary>
	/// Each switch sets the target texture, waits one frame, and only then changes whether the
	/// camera is enabled.
	/// </summary>
	IEnumerator pauseCamera(bool _pause){
		if (_pause) {
			CameraTool.RenderToTexture(true);
			m_Camera.targetTexture = CameraTool.renderTexture;
			yield return null;
			m_Camera.enabled = false;
		} else {
			m_Camera.clearFlags = CameraClearFlags.Skybox;
			CameraTool.RenderToTexture(false);
			m_Camera.targetTexture = null;
			yield return null;
			m_Camera.enabled = true;
		}			
	}
}
