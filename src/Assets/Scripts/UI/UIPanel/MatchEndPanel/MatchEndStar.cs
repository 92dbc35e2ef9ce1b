/*
 * A match end star: Show reveals its filled sprite with a sound.
 */
using UnityEngine;

public class MatchEndStar : MonoBehaviour {

    [SerializeField]
    private GameObject m_Foreground;

    [SerializeField]
    private NGUITweener m_Tween;

    [SerializeField]
    private Transform m_VFXPrefab;

	// Use this for initialization
	void Start ()
    {
	    m_Tween.onFinished += onFinish;
	}

    public void Show()
    {
        m_Foreground.SetActive(true);
        UISoundManager.instance.Play("MatchEndStar");
    }

    void onFinish(NGUITweener tween)
    {
        // Each finished tween spawns the effect at the star, parented so it follows the star.
        Transform obj = Instantiate(m_VFXPrefab, transform.position, Quaternion.identity) as Transform;
        obj.parent = transform;
    }
}
