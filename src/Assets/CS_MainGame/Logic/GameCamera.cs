using UnityEngine;

/// <summary>
/// The battle camera: it stays where the level put it, slides along the field (world z) when the player drags,
/// follows a target when told (the boss coming in), and shakes on hits.
/// </summary>
[RequireComponent(typeof(Camera))]
public class GameCamera : MonoBehaviour
{
    // drag distance to world units, and how far the drag may move the camera either way
    private const float DragRate = 0.025f;
    private const float DragLimit = 20f;
    // shake strength (world units) and time by level: 0 a hit, 1 a special attack
    private static readonly float[] ShakeStrength = { 0.2f, 0.5f };
    private const float ShakeTime = 0.3f;

    private Vector3 m_Home;
    private float m_Drag = 0f;
    private Transform m_Target = null;
    private Vector3 m_TargetOffset;
    private float m_ShakeLeft = 0f;
    private float m_Strength = 0f;

    void Awake()
    {
        m_Home = transform.position;
    }

    public void Follow(Transform target, Vector3 offset)
    {
        m_Target = target;
        m_TargetOffset = offset;
    }

    public void Shake(int level)
    {
        m_Strength = ShakeStrength[Mathf.Clamp(level, 0, ShakeStrength.Length - 1)];
        m_ShakeLeft = ShakeTime;
    }

    public void OnGUITouchMove(float distance)
    {
        m_Drag = Mathf.Clamp(m_Drag + distance * DragRate, -DragLimit, DragLimit);
    }

    void LateUpdate()
    {
        Vector3 pos = m_Home + Vector3.forward * m_Drag;
        if (m_Target != null)
        {
            pos.z = m_Target.position.z + m_TargetOffset.z;
        }
        if (m_ShakeLeft > 0f)
        {
            m_ShakeLeft -= Time.deltaTime;
            pos += new Vector3(Random.Range(-m_Strength, m_Strength), Random.Range(-m_Strength, m_Strength), 0f);
        }
        transform.position = pos;
    }
}
