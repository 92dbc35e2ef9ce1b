/*
 * Lays small-map items over points of an island scene: SetPosition moves the scene camera to a
 * preset picked from the player's lost-island ID, then maps each m_Position anchor through the
 * screen into UI-camera space and puts the same-index item there.
 */
using UnityEngine;
using System.Collections.Generic;
public class LostislandCamera : MonoBehaviour {

    //------------------------------------------------------------------
    [SerializeField]
    Camera m_Camera;
    [SerializeField]
    List<Transform> m_Position = new List<Transform>();//會出口數量
    [SerializeField]
    List<Transform> m_CameraPosition = new List<Transform>();//場景攝影機設定
    //------------------------------------------------------------------
	void AWake () 
	{
	
	}

    void Start()
    {
        Init();
    }

	// Update is called once per frame
	void Update () 
	{
	
	}
    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
    }

    //设定camera位置,及相对位置,根据当前选中小岛,对位置赋值
    void ResetCameraPosition()
    {
        // Example: ID 203 gives 203 % 100 - 1 = 2; below zero becomes 0, larger values the last
        // preset.
        int index = PlayerInfomation.Instance.LostIslandID % 100 - 1;
        if (index < 0)
            index = 0;
        else if (index >= m_CameraPosition.Count-1)
            index = m_CameraPosition.Count - 1;
        
        m_Camera.transform.localPosition = m_CameraPosition[index].localPosition;
        m_Camera.transform.localRotation = m_CameraPosition[index].localRotation;
        m_Camera.transform.localScale = m_CameraPosition[index].localScale;
        
    }


    int SortByName(Transform a, Transform b)
    {
        return string.Compare(a.name, b.name);
    }


    public void SetPosition(List<SmallPveItem> _SmallMapItem)
    {
        ResetCameraPosition();
        // 定位
        for (int i = 0, max = m_Position.Count; i < max; i++)
        {
            // Screen coordinates link the two cameras; z is then zeroed to keep items on the UI
            // plane.
            Vector3 _tmpScreenPos = m_Camera.WorldToScreenPoint(m_Position[i].position);
            _tmpScreenPos = CameraTool.uiCamera.GetComponent<Camera>().ScreenToWorldPoint(_tmpScreenPos); _tmpScreenPos.z = 0;
            // Extra anchors are skipped, and items past the anchor count keep their position.
            if (i < _SmallMapItem.Count)
            {
                _SmallMapItem[i].transform.position = _tmpScreenPos;
                _SmallMapItem[i].ResetPotition();
            }
        }
        
    }

}
