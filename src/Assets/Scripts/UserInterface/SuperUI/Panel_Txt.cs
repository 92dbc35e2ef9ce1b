using UnityEngine;

/// <summary>
/// 显示文本dialog
/// </summary>
public class Panel_Txt : MonoBehaviour
{
    [SerializeField] private NGUILabel m_Title;
    [SerializeField] private XUIButton m_CloseBtn;


    // Use this for initialization
    void Start()
    {
        Init();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }
    

    void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
    }
    
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="title"></param>
    public void Set(string title)
    {
        m_Title.text = title;
    }
}
