/*
 * Loads a role card icon into m_PlayerIcon by card id. The CardInfo overload uses its DataID, and
 * the parameterless Set does nothing.
 */
using UnityEngine;


//玩家头像对象，显示玩家头像
public class PlayerIconItem : MonoBehaviour
{
    [SerializeField]
    private NGUITexture m_PlayerIcon;//显示头像

    void Start()
    {
    }

    /// <summary>
    /// 设置玩家头像
    /// </summary>
    public void Set()
    {

    }

    public void Set(int tCardId)
    {
        CardTool.LoadRoleCardIcon(tCardId, m_PlayerIcon);
    }

    public void Set(CardInfo tInfo)
    {
        Set(tInfo.DataID);
    }
}
