/// <summary>
/// Empty protocol: no method ids or builders, and Parse reads one int and always returns false.
/// </summary>
public class ProtocolLobby_METHOD
{
	//method ids
};
public class ProtocolLobby_SendRequest
{
}

public sealed class ProtocolLobby_ReceiveCallback
{
    public static bool Parse(ProtocolLobby_ICallbackReceiver receiver, Packet pak)
    {
        int method_id = 0;
        method_id = pak.ReadInt();
        switch (method_id)
        {
        default: break;
        }
        return false;
    }
}
