/*
 * Fills every label once in Start from PlayerInfomation.Instance. The close button and the
 * callback registered with InputManager both end in DestroyDialog. OnDestroy unregisters that same
 * callback, so input stops reaching the dialog once it is gone.
 */
using UnityEngine;

/// <summary>
/// PlayerInformation_Dlg: the player's details from Home_Panel: portrait, name, id, level and experience, VIP level, server.
/// </summary>
public class Panel_PlayerInformation : MonoBehaviour
{
    [SerializeField]
    private PlayerIconItem m_IconItem;
    [SerializeField]
    private NGUILabel m_Name;
    [SerializeField]
    private NGUILabel m_ID;
    [SerializeField]
    private NGUILabel m_Level;
    [SerializeField]
    private NGUILabel m_Exp;
    [SerializeField]
    private NGUILabel m_VipLevel;
    [SerializeField]
    private NGUILabel m_Server;
    [SerializeField]
    private XUIButton m_CloseBtn;

    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        // Pairs with the UnRegister in OnDestroy; both pass the same method of this instance.
        InputManager.Instance.Register(ICloseDelegate);

        PlayerInfomation info = PlayerInfomation.Instance;
        m_IconItem.Set(info.PortraitId);
        m_Name.text = info.NickName;
        m_ID.text = info.CharacterID.ToString();
        // The level fills {0} of the localized format.
        m_Level.text = string.Format(StringLoc.Loc("UI_Top_Level"), info.Level);
        // Shows experience against the amount needed, as in "120/300".
        m_Exp.text = info.EXP + "/" + info.NeedExp;
        m_VipLevel.text = "VIP" + info.VIPLevel;
        m_Server.text = info.ServerName;
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(ICloseDelegate);
    }

    void CloseDelegate(GameObject tObj)
    {
        ICloseDelegate();
    }

    void ICloseDelegate()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
