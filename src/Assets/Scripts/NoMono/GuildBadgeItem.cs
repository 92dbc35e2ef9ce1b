/*
 * One choosable clan badge: Set stores the badge number and loads the texture named from it, and
 * UpdateState shows the check mark and records the selection.
 */
using UnityEngine;

public class GuildBadgeItem : MonoBehaviour 
{
    [SerializeField]
    NGUITexture m_Icon;
    [SerializeField]
    GameObject m_CheckObj;

    public int BadgeNum { get; private set; }

    public bool isSelected = false;

    void Start ()
    {

    }

    public void Set(int tId)
    {
        BadgeNum = tId;
        ResourceManager.LoadTexture(m_Icon, "GuildBadge_" + BadgeNum.ToString());
    }

    public void UpdateState(bool IsCheck)
    {
        NGUITools.SetActive(m_CheckObj, IsCheck);
        isSelected = IsCheck;
    }
}
