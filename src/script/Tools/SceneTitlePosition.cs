/*
 * Each frame, projects every tracked transform to screen coordinates with the assigned camera. It
 * then passes the list, in the same order, to Panel_SceneTitle when an instance exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneTitlePosition : MonoBehaviour {

    [SerializeField]
    private List<Transform> m_TranList;
    [SerializeField]
    private Camera m_Camera;

    public bool Refresh = false;
    public int frameMax = 0;

    private int current = 0;

    private List<Vector3> pos = new List<Vector3>();

    void Start()
    {
        
    }

    void Update()
    {
        ResetPosition();
    }

    void ResetPosition()
    {
        // The list is reused each frame. Clearing it first keeps entry i matched to m_TranList[i].
        pos.Clear();
        for (int i = 0; i < m_TranList.Count; ++i)
        {
            Vector3 _Temp = m_Camera.WorldToScreenPoint(m_TranList[i].position);
            pos.Add(_Temp);
        }
        if (Panel_SceneTitle.Instance != null)
        {
            Panel_SceneTitle.Instance.ResetTitlePosition(pos);
        }
    }
}
