/*
 * Keeps the three item prefabs. Awake stores this component in the static Instance, so Instance is
 * only set after that Awake has run. Two static helpers set a transform's local z to a scaled
 * distance clamped to [46, 84].
 */
using UnityEngine;

public class PrefabManager : MonoBehaviour
{
    public GameObject BagItemPrefab;
    public GameObject CardPrefab;
    public GameObject EquipPrefab;

    public static PrefabManager Instance;

    private float rat = 0.025f;

    private static float PosMin = 46f;
    private static float PosMax = 84f;

    private void Awake()
    {
        Instance = this;
    }

    public static void OnGUITouchMove(float _Dis, Transform m_Trans)
    {
        Vector3 pos = m_Trans.localPosition;
        // Relative move. Example: z 50 with _Dis 200 becomes 50 + 200 × 0.025 = 55.
        float z = pos.z + _Dis * Instance.rat;
        pos.z = Mathf.Clamp(z, PosMin, PosMax);
        m_Trans.localPosition = pos;
    }

    public static void SetPosition(float _Dis, Transform m_Trans)
    {
        Vector3 pos = m_Trans.localPosition;
        // Absolute set. Example: _Dis 2000 gives 50, while _Dis 0 gives 0, which is clamped up to
        // 46.
        float z = _Dis * Instance.rat;
        pos.z = Mathf.Clamp(z, PosMin, PosMax);
        m_Trans.localPosition = pos;
    }
}
