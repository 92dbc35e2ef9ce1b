//客户端回调接口
public interface ProtocolLobby_ICallbackReceiver
{
}
