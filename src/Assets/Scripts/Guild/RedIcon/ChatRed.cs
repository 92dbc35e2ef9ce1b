/*
 * Shows a red marker on the chat button when a chat response arrives while
 * PlayerInfoDataTool.LuckDrawRed is set, and hides the marker when the button is clicked.
 */
using UnityEngine;

public class ChatRed : MonoBehaviour {

    [SerializeField]
    private XUIButton m_ChatBtn;

    [SerializeField]
    private GameObject m_RedIcon;

    // Use this for initialization
    void Start () 
    {
        m_ChatBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(ChatBtnDelegate));
        MenuObject.Instance.onChatResponse += onChat;
	}

    void Update()
    {

    }

    void OnDestroy()
    {
        // Unsubscribes so the singleton stops calling into this destroyed object.
        MenuObject.Instance.onChatResponse -= onChat;
    }

    void onChat(ChatMessage msg)
    {
        if (PlayerInfoDataTool.LuckDrawRed)
        {
            NGUITools.SetActive(m_RedIcon, true);
        }
    }

    void ChatBtnDelegate(GameObject tObj)
    {
        NGUITools.SetActive(m_RedIcon, false);
    }
}
