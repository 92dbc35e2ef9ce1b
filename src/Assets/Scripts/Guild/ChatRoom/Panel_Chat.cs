using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Chat_Dlg: the chat room. Lists the session's messages (PlayerInfomation.SavedChatInfo) and new ones as they come,
/// one ChatItem each; sends the typed text to the world, or privately to the name in the name field
/// (OnSelectName, or a click on a message).
/// </summary>
public class Panel_Chat : MonoBehaviour
{
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private ChatItem m_ChatItem;
    [SerializeField]
    private NGUIInput m_NameInput;
    [SerializeField]
    private NGUIInput m_TextInput;
    [SerializeField]
    private XUIButton m_SendBtn;
    [SerializeField]
    private XUIButton m_CloseBtn;

    private int m_Count = 0;

    void Start()
    {
        m_SendBtn.AddClickDelegate(SendDelegate);
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        MenuObject.Instance.onChatResponse += AddMessage;
        InputManager.Instance.Register(ICloseDelegate);

        foreach (ChatMessage msg in PlayerInfomation.Instance.SavedChatInfo)
        {
            AddMessage(msg);
        }
    }

    void OnDestroy()
    {
        MenuObject.Instance.onChatResponse -= AddMessage;
        InputManager.Instance.UnRegister(ICloseDelegate);
    }

    public void OnSelectName(string name)
    {
        m_NameInput.text = name;
    }

    void AddMessage(ChatMessage msg)
    {
        GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_ChatItem.gameObject);
        tObj.name = string.Format("{0:00000}", m_Count++);
        ChatItem tItem = tObj.GetComponent<ChatItem>();
        tItem.Set(msg);
        tItem.onSelectName = OnSelectName;
        m_Grid.Reposition();
    }

    void SendDelegate(GameObject tObj)
    {
        string text = m_TextInput.text;
        string name = m_NameInput.text;
        if (text.Length == 0)
            return;

        EChatType type = new EChatType(name.Length > 0 ? EChatType.PrivateChat : EChatType.WorldChat);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ChatRequest(type, name, 0, text));
        if (name.Length > 0)
        {
            // the server sends a private message to its receiver only: the sender keeps his own copy
            ChatMessage msg = new ChatMessage(name, text, 1);
            PlayerInfomation.Instance.SavedChatInfo.Add(msg);
            AddMessage(msg);
        }
        m_TextInput.text = string.Empty;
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
