/*
 * Turns horizontal mouse or touch drags into lobby camera movement, with inertia after release,
 * and forwards NGUI press, click and drag events to the lobby camera. Update polls Input each
 * frame and passes the per-frame x change to LobbyMainCamera; after release it keeps passing a
 * shrinking offset. It also mirrors the menu's vignette state into the title display, subscribing
 * in Start and unsubscribing in OnDestroy so the menu no longer calls into a destroyed object.
 */
using UnityEngine;

public class MoveUI : MonoBehaviour {
	bool dragged = false;
	float currTouch = 0;
	float lastTouch = 0;
	float dragOffset = 0;
	float touchToPos = 0.95f;
	
	GameObject m_Grid;
	[SerializeField] GameObject m_Target;

	private float DecayRat = 0.95f;
	private int tweened = -1;
    private Transform m_trans;
	private bool isDraging = false;
	private bool isClicked = false;

    void Awake()
    {
        m_trans = transform;
    }

    void Start()
    {
		onVignette (false);
		MenuObject.Instance.onVignette += onVignette;
    }
	
	void Update(){
		MobileInput();
	}

	void OnDestroy(){
		MenuObject.Instance.onVignette -= onVignette;
	}
	
	void MobileInput(){
		if(Input.GetMouseButtonDown(0))
        {
			dragged = true;
			lastTouch = Input.mousePosition.x;
			tweened = 0;
		}
		
		if(Input.GetMouseButtonUp(0) && dragged)
        {
			dragged = false;
			lastTouch = Input.mousePosition.x;
			dragOffset = lastTouch-currTouch;
			// Negated so the release offset has the same sign as the per-frame drag offset, which
			// is previous x minus current x.
			dragOffset = - dragOffset;
			
			if(tweened == 0)
            {
				tweened = 1;
			}
		}
		
		if(dragged)
        {
			currTouch = Input.mousePosition.x;
			dragOffset = lastTouch-currTouch;
			lastTouch = currTouch;
			
			SetPosition(dragOffset);
		}

		if(tweened == 1)
        {
			// Each frame scales the offset by 0.95 until it drops below 0.1; e.g. an offset of 10
			// takes 90 frames to stop.
			dragOffset = dragOffset * DecayRat;
			
			if(Mathf.Abs(dragOffset)<0.1f)
            {
				tweened = -1;
			}
			
			SetPosition(dragOffset);
		}
	}
	
	void SetPosition(float location)
    {
        LobbyMainCamera.instance.OnGUITouchMove(location);
	}

	void onVignette(bool _Flag)
	{
		MenuObject.Instance.On_VignetteShowTitle (_Flag);
	}
   
	void OnDrag(Vector2 delta)
	{
		isDraging = true;
	}

	void OnClick()
	{
		LobbyMainCamera.instance.OnGUITouchClick (!isDraging, true);

		isClicked = true;
	}

	void OnHover()
	{
	}

	void OnPress(bool isDown)
	{
		// A press reports a non-click unless OnClick has already run since the last press-down.
		if (!isClicked) 
			LobbyMainCamera.instance.OnGUITouchClick (false, !isDown);
		if (isDown) {
			isDraging = false;
			isClicked = false;
		} else {
			isClicked = false;
		}
	}

	void OnScroll(float delta)
	{
		Debug.LogError ("OnScroll:"+delta);
	}
}
