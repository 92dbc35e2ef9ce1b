using UnityEngine;

/// <summary>
/// A UI effect that flies along a curve from startPosition by anchorPoint to endPosition (or to endTrans, where it
/// has gone meanwhile), then goes away.
/// </summary>
public class BezierVFX : MonoBehaviour
{
    private const float FlyTime = 0.6f;

    public Vector3 startPosition;
    public Vector3 anchorPoint;
    public Vector3 endPosition;
    public Transform endTrans;

    private float m_Time = 0f;

    void Update()
    {
        m_Time += Time.deltaTime;
        float t = Mathf.Clamp01(m_Time / FlyTime);
        Vector3 end = endTrans != null ? endTrans.position : endPosition;
        transform.position = (1 - t) * (1 - t) * startPosition + 2 * (1 - t) * t * anchorPoint + t * t * end;
        if (t >= 1f)
        {
            Destroy(gameObject);
        }
    }
}
