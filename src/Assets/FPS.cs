/*
 * Shows an on-screen frame rate averaged over blocks of 20 frames. The displayed value changes
 * once per block, starting from the first frame's rate.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
    private float m_Result = 0.0f;
    private int m_Index;
    private float[] m_Cached = new float[20];
	// Use this for initialization

    private void Start()
    {
        m_Result = 1.0f/Time.deltaTime;
    }
	// Update is called once per frame
	private void Update () {
        // After 20 samples the buffer is averaged and refilled from slot 0. For example, twenty
        // frames of 0.02 s each average to 50.
        if (m_Index >= m_Cached.Length)
        {
            m_Result = 0.0f;
            for (int i = 0; i < m_Cached.Length; ++i)
            {
                m_Result += m_Cached[i];
            }
            m_Result /= m_Cached.Length;
            m_Index = 0;
        }

        m_Cached[m_Index] = 1.0f / Time.deltaTime;
        m_Index++;
	}

    private void OnGUI()
    {
        Color c = GUI.color;
        GUI.color = Color.red;
        GUI.Label(new Rect(0, 0, 200, 200), m_Result.ToString("{0.0}"));
        GUI.color = c;
    }
}
