using UnityEngine;

/// <summary>
/// Destroys its object once time (seconds) has run out; setting time again starts the count anew.
/// </summary>
public class DestoryAfterTime : MonoBehaviour
{
    public float time = 1f;

    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0f)
        {
            Destroy(gameObject);
        }
    }
}

// The same component under the name PlayVfxItem uses.
public class DestructAfterTime : DestoryAfterTime
{
}
