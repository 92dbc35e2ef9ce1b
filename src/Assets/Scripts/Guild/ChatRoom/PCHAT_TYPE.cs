// Chat message kinds as ChatMessage.type holds them.
public enum PCHAT_TYPE
{
    PCHAT_2PLAYER = EChatType.eChatType_Private,
}
