/*
 * A leaderboard category button. Set stores a display name and an id. A real click or
 * DefaultOnClick then passes that id to onClickRankBtn.
 */
using UnityEngine;


public class RankBtnItem : MonoBehaviour
{
    /// <summary>
    /// 点击回调
    /// </summary>
    public delegate void OnClickRankBtn(int id);
    /// <summary>
    /// When no listener is assigned, clicks do nothing.
    /// </summary>
    public OnClickRankBtn onClickRankBtn;

    [SerializeField]
    private NGUILabel m_BtnName;
    [SerializeField]
    private XUIButton m_Btn;
    public int m_ID { get; private set; }
    public string m_BossName { get; private set; }
    private LeaderboardType m_Type;

    void Start()
    {
        m_Btn.AddClickDelegate(OnClickDelegate);
    }

    void Update()
    {

    }

    /// <summary>
    /// 设置按钮名称和ID
    /// </summary>
    public void Set(string name, int id)
    {
        m_BossName = name;
        m_BtnName.text = name;
        m_ID = id;
    }

    /// <summary>
    /// 主动选中
    /// </summary>
    public void DefaultOnClick()
    {
        // Calls the handler directly, so it works even before Start has registered the click
        // delegate.
        OnClickDelegate(m_Btn.gameObject);
    }

    void OnClickDelegate(GameObject tObj)
    {
        if (onClickRankBtn != null) onClickRankBtn(m_ID);
    }

}
