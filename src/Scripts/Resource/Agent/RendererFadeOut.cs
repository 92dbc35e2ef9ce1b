using UnityEngine;

/// <summary>
/// Fades the renderers of its object out (their materials' _Alpha from 1 to 0) over timeToFadeOut seconds:
/// a dead agent before it is removed.
/// </summary>
public class RendererFadeOut : MonoBehaviour
{
    public float timeToFadeOut = 1f;

    private float m_Elapsed = 0f;

    void Update()
    {
        m_Elapsed += Time.deltaTime;
        // A zero or negative duration jumps straight to 0. For example, timeToFadeOut 2 after 0.5
        // s gives alpha 0.75.
        float alpha = timeToFadeOut > 0f ? Mathf.Clamp01(1f - m_Elapsed / timeToFadeOut) : 0f;
        // Renderers are gathered every frame, so ones added during the fade fade too.
        // Renderer.materials gives this renderer its own material copies, so other objects sharing
        // a material keep their alpha.
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
        {
            foreach (Material m in r.materials)
            {
                if (m != null)
                {
                    m.SetFloat("_Alpha", alpha);
                }
            }
        }
        if (alpha <= 0f)
        {
            // The last frame has already written alpha 0, so the object stays transparent after
            // the component stops.
            enabled = false;
        }
    }
}
