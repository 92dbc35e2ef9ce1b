/*
 * Checks the protocol code on its own, without a session. A login request built by
 * ProtocolGame_SendRequest is read back field by field. Hand-written server messages go through
 * ProtocolGame_ReceiveCallback.Parse to a DispatchProxy Recorder that logs each callback's name
 * and arguments. The builders write the method id, then the payload in the exact field order the
 * parser reads.
 */
using System.Collections.Generic;
using System.Reflection;
using Xunit;

public class ProtocolTests
{
    // A receiver that records each call ProtocolGame_ReceiveCallback.Parse makes on it.
    public class Recorder : DispatchProxy
    {
        public readonly List<(string Name, object[] Args)> Calls = new List<(string, object[])>();

        protected override object Invoke(MethodInfo method, object[] args)
        {
            Calls.Add((method.Name, args));
            return null;
        }
    }

    // A server message as the transport hands it on: message id then payload.
    static (string Name, object[] Args) Receive(ProtocolParser server)
    {
        // DispatchProxy.Create builds a type deriving from Recorder that implements the receiver
        // interface, which is why the cast through object below works.
        ProtocolGame_ICallbackReceiver receiver = DispatchProxy.Create<ProtocolGame_ICallbackReceiver, Recorder>();
        ProtocolParser received = new ProtocolParser(server.ToArray());
        Assert.True(ProtocolGame_ReceiveCallback.Parse(receiver, received));
        // Assert.Single also fails if Parse made no call or more than one.
        return Assert.Single(((Recorder)(object)receiver).Calls);
    }

    static ProtocolParser LoginFailed(int error, long bantime)
    {
        ProtocolParser server = new ProtocolParser();
        server.WriteInt(1964017113);
        server.WriteInt(error);
        server.WriteLong(bantime);
        return server;
    }

    [Fact]
    public void LoginRequestReadsBackWithItsLengthPatched()
    {
        ProtocolParser sent = ProtocolGame_SendRequest.UserLogin("guest_7", 1, "token-abc", 3, true);
        ProtocolParser received = new ProtocolParser(sent.ToArray());

        // The header's first int is the payload length, everything after the 6 header bytes, and a
        // short 0 follows it.
        Assert.Equal(sent.get_used_size() - 6, received.ReadInt());
        Assert.Equal(0, received.ReadShort());
        Assert.Equal(ProtocolGame_METHOD.uMethodID_UserLogin, received.ReadInt());
        Assert.Equal("guest_7", received.ReadString());
        Assert.Equal(1, received.ReadInt());
        Assert.Equal("token-abc", received.ReadString());
        Assert.Equal(3, received.ReadInt());
        Assert.True(received.ReadBool());
        // Reading past the last written field throws, which shows the bool was the final field.
        Assert.Throws<System.IndexOutOfRangeException>(() => received.ReadByte());
    }

    [Fact]
    public void LoginFailedReachesItsCallback()
    {
        var call = Receive(LoginFailed(10, 1234567890123L));

        Assert.Equal("On_UserLoginFailed", call.Name);
        Assert.Equal(10, ((EServerErrorType)call.Args[0]).Get());
        Assert.Equal(1234567890123L, call.Args[1]);
    }

    [Fact]
    public void GuildDataWithStructVectorAndMapReachesItsCallback()
    {
        ProtocolParser server = new ProtocolParser();
        server.WriteInt(1373141615);
        // GuildProperty
        server.WriteLong(900001L); server.WriteString("Pirates"); server.WriteInt(3); server.WriteInt(5); server.WriteInt(1200);
        server.WriteUint(640u); server.WriteLong(75L); server.WriteInt(2004); server.WriteString("hello");
        // The unlock map is written as a count of 2, then a key and a value per entry: here Shop
        // to 1 and PK to 4.
        server.WriteInt(2); server.WriteInt(GuildFunctionUnlock._enum.Shop); server.WriteInt(1); server.WriteInt(GuildFunctionUnlock._enum.PK); server.WriteInt(4);
        // vectorGuildMemberInfos: two GuildMemberInfo
        server.WriteInt(2);
        // Each member is written in field order: id, name, a uint, an int, the job, then five more
        // fields; MemberDedicate is the second uint, 500.
        foreach (var (id, name, job) in new[] { (11L, "Luffy", EGuildJobType.leader), (12L, "Zoro", EGuildJobType.member) })
        {
            server.WriteLong(id); server.WriteString(name); server.WriteUint(30u); server.WriteInt(7); server.WriteInt(job);
            server.WriteLong(1700000000L); server.WriteUint(500u); server.WriteLong(20L); server.WriteInt(1); server.WriteInt(2);
        }
        // GuildFurnaceInfo carries no fields

        var call = Receive(server);

        Assert.Equal("On_GuildDataResults", call.Name);
        var guild = (GuildProperty)call.Args[0];
        // Level 5 is the second of the three ints after the name; liveness is the one uint, 640.
        Assert.Equal((900001L, "Pirates", 5, 640u, "hello"), (guild.GuildId, guild.GuildName, guild.GuildLevel, guild.GuildLiveness, guild.GuildDescription));
        Assert.Equal(new Dictionary<int, int> { { GuildFunctionUnlock._enum.Shop, 1 }, { GuildFunctionUnlock._enum.PK, 4 } }, guild.GuildFunctionUnlock);
        var members = (vectorGuildMemberInfos)call.Args[1];
        Assert.Equal(new[] { "Luffy", "Zoro" }, members.ConvertAll(m => m.MemberName));
        Assert.Equal(EGuildJobType.member, members[1].MemberJob.Get());
        Assert.Equal(500u, members[1].MemberDedicate);
        // Although nothing is written for GuildFurnaceInfo, the third argument still arrives as an
        // object.
        Assert.NotNull(call.Args[2]);
    }

    [Fact]
    public void ErrorCodeReadsBackAsItsName()
    {
        var error = (EServerErrorType)Receive(LoginFailed(EServerErrorType.ESET_Game_GoldNotEnough, 0L)).Args[0];

        Assert.Equal("ESET_Game_GoldNotEnough", error.GetString());
        // The code also equals the alias SERVER_ERROR_EC_ITEM_NO_ENOUGH_GOLD, and it maps onto
        // eServerError.Server_NO_ENOUGH_GOLD.
        Assert.True(error == EServerErrorType.SERVER_ERROR_EC_ITEM_NO_ENOUGH_GOLD);
        Assert.Equal(eServerError.Server_NO_ENOUGH_GOLD, error.Get());
        // A ProtobufDLL.Core enum value converts to EServerErrorType and keeps its name.
        Assert.Equal("GameObjectNotExist", ((EServerErrorType)ProtobufDLL.Core.EServerErrorType.GameObjectNotExist).GetString());
    }
}
