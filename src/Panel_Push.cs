/*
 * Shows one checkbox per push notification, checked when the player's NotificationVec holds its
 * index. OK sends the indices of the checked boxes to the server, then closes. The OK button, the
 * close button and the delegate registered with InputManager all close through ICloseDelegate,
 * which destroys the dialog by its GameObject name.
 */
using UnityEngine;

/// <summary>
/// Push_Dlg: which notifications the server may push, one checkbox for each ENotificationType below eOperation,
/// checked as PlayerInfomation.NotificationVec holds them; OK sends the checked ones (selectPushNum).
/// </summary>
public class Panel_Push : MonoBehaviour
{
    [SerializeField]
    private NGUICheckbox[] m_PushList;
    [SerializeField]
    private XUIButton m_OkBtn;
    [SerializeField]
    private XUIButton m_CloseBtn;

    void Start()
    {
        m_OkBtn.AddClickDelegate(OkDelegate);
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        InputManager.Instance.Register(ICloseDelegate);

        for (int i = 0; i < m_PushList.Length; i++)
        {
            // A box's array index is its notification value, so the order of m_PushList decides
            // which type each box stands for.
            m_PushList[i].isChecked = PlayerInfomation.Instance.NotificationVec.Contains(i);
        }
    }

    void OnDestroy()
    {
        // Unregistering here keeps InputManager from calling a destroyed panel.
        InputManager.Instance.UnRegister(ICloseDelegate);
    }

    void OkDelegate(GameObject tObj)
    {
        vectorInt numlist = new vectorInt();
        for (int i = 0; i < m_PushList.Length; i++)
        {
            if (m_PushList[i].isChecked)
            {
                numlist.Add(i);
            }
        }
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.selectPushNum(numlist));
        ICloseDelegate();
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
