// Stand-in for the pomelo .NET client's OperationResponse (how an entry of a list changed); the game names it both bare and through pomelo's namespace.
global using OperationResponse = pomelo.DotNetClient.Models.PomeloClient.OperationResponse;

namespace pomelo.DotNetClient.Models.PomeloClient
{
    public enum OperationResponse { Default, Add, Insert, Update, Remove }
}
