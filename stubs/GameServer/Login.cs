// Stand-in for the game's servers: logging in on the game server, creating the character, keep-alive, and the
// notifications the account lets the server push (Push_Dlg), kept with its character.
using System;

public partial class Session
{
    private const int ErrNoCharacter = 10;             // the client then opens FirstLogin_Panel
    private const int ErrNicknameTaken = EServerErrorType.EST_NAME_EXIST;   // 52: the client then opens FirstLogin_Panel again
    private const int MinNicknameLength = 4;           // as Panel_FirstLogin checks

    private long m_LoginTime;
    private int m_UserType;

    // RequestToken(account, usertype): a token for a login without the web login; a name not seen yet gets its account
    [Handles(ProtocolGame_METHOD.uMethodID_RequestToken)]
    private void RequestToken(Packet p)
    {
        string name = p.ReadString();
        p.ReadInt();
        Account a = World.ByName(name) ?? World.Register(name, string.Empty, false);
        string token = World.NewToken(a);
        Send(ProtocolGame_METHOD.uMethodID_RequestTokenResult, o => { EServerErrorType.Write(o, EServerErrorType.EST_NO_ERROR); o.WriteString(token); });
    }

    // UserLogin(account, usertype, token, clientType, isReconnect): the account is the uid (or name) its token was given to
    [Handles(ProtocolGame_METHOD.uMethodID_UserLogin)]
    private void UserLogin(Packet p)
    {
        string account = p.ReadString();
        int usertype = p.ReadInt();
        string token = p.ReadString();
        p.ReadInt();
        bool reconnect = p.ReadBool();
        Account a = World.ByToken(account, token);
        if (a == null)
        {
            LoginFailed(EServerErrorType.GameObjectNotExist);
            return;
        }
        Account = a;
        a.Session = this;
        m_UserType = usertype;
        if (a.Player == null)
        {
            LoginFailed(ErrNoCharacter);
            return;
        }
        EnterGame(reconnect);
    }

    private void LoginFailed(int error)
    {
        Send(ProtocolGame_METHOD.uMethodID_UserLoginFailed, o => { EServerErrorType.Write(o, error); o.WriteLong(0); });
    }

    // UserCreateAccount(nickname): the character of the account logged in without one
    [Handles(ProtocolGame_METHOD.uMethodID_UserCreateAccount)]
    private void UserCreateAccount(Packet p)
    {
        string nickname = p.ReadString().Trim();
        int result = EServerErrorType.EST_NO_ERROR;
        if (Account == null || Player != null) result = EServerErrorType.GameObjectNotExist;
        else if (nickname.Length < MinNicknameLength) result = EServerErrorType.RenameTooShort;
        else if (World.NicknameTaken(nickname)) result = ErrNicknameTaken;
        Send(ProtocolGame_METHOD.uMethodID_UserCreateAccountResult, o => EServerErrorType.Write(o, result));
        if (result != EServerErrorType.EST_NO_ERROR) return;
        World.CreatePlayer(Account, nickname);
        Console.WriteLine("tcp: uid {0} created character {1}", Account.Uid, nickname);
        EnterGame(false);
    }

    // The login pair: On_UserLoginOK, what the home screen reads, and last the account details that finish the login.
    private void EnterGame(bool reconnected)
    {
        Player pl = Player;
        m_LoginTime = Now;
        Account.Session = this;
        SAccountInfo info = new SAccountInfo { account = Account.Name, ID = Account.Uid, type = Account.Guest ? 0 : 1, usertype = m_UserType, firstlogin = pl.Logins++ == 0 ? 1 : 0 };
        Send(ProtocolGame_METHOD.uMethodID_UserLoginOK, o => { o.WriteBool(reconnected); SAccountInfo.Write(o, info); });
        Send(ProtocolGame_METHOD.uMethodID_ServerSystemTimeNotify, o => o.WriteLong(Now));
        SendBag();
        SCardArry decks = new SCardArry { carArray = pl.Decks };
        Send(ProtocolGame_METHOD.uMethodID_SendCardArrayInfo, o => SCardArry.Write(o, decks));
        SendMoney();
        SVipInfo vip = new SVipInfo { vipLevel = pl.VipLevel, vipGold = pl.VipGold, vipMaxLevel = Tables.Get("VIP.Level").Rows.Count - 1 };
        Send(ProtocolGame_METHOD.uMethodID_UpdateVIPInfo, o => SVipInfo.Write(o, vip));
        RefillEnergy();
        SendEnergy();
        SendLeftTimeMap();
        SendAchievements(true);
        Guild guild = MyGuild;
        Send(ProtocolGame_METHOD.uMethodID_PostGuildId, o => o.WriteUint64(guild == null ? 0 : (ulong)guild.Id));
        SendFight5Time();
        SendReports();
        SendSkillPoint();
        SendIsland();
        Send(ProtocolGame_METHOD.uMethodID_UpdatePushNotificationNum, o => vectorInt.Write(o, pl.Pushes));
        SendDungeonLevels();

        SAccountDetailInfo d = Wire.New<SAccountDetailInfo>();
        d.ID = Account.Uid;
        d.nickname = pl.Nickname;
        d.portrait = pl.Portrait;
        d.level = (uint)pl.Level;
        d.exp = (uint)pl.Exp;
        d.nextexp = (uint)pl.NextExp;
        d.tutorial = (uint)pl.Tutorial;
        d.mission = pl.Highest(EMapType.eMapType_simplePvE);
        d.hardMission = pl.Highest(EMapType.eMapType_hardPvE);
        d.nightmareMission = pl.Highest(EMapType.eMapType_nightmare);
        d.energy = (uint)pl.Energy;
        d.lastupdateEnergy = (ulong)pl.EnergyTime;
        d.createTime = (ulong)pl.Created;
        d.pvpLeftNum = pl.PvpLeft;
        d.friendcode = Account.Uid.ToString();   // the invite code: the character id
        d.friendreferrer = pl.Referrer;
        d.bossLeftNum = pl.BossLeft;
        d.getEnergyNum = EnergyTaken;
        d.pvpMoney = (int)pl.PvpMoney;
        d.honor = pl.Honor;
        d.skillPoint = pl.SkillPoint;
        d.lastUpdateSkillPoint = (ulong)pl.SkillPointTime;
        Send(ProtocolGame_METHOD.uMethodID_UpdateAccountDetailsInfo, o => SAccountDetailInfo.Write(o, d));
        Console.WriteLine("tcp: uid {0} ({1}) logged in", Account.Uid, pl.Nickname);
    }

    [Handles(ProtocolGame_METHOD.uMethodID_UserLogout)]
    private void UserLogout(Packet p)
    {
        Account = null;
        m_LoginTime = 0;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_selectPushNum)]
    private void SelectPushNum(Packet p)
    {
        vectorInt pushes;
        vectorInt.Read(p, out pushes);
        if (Player == null) return;
        Player.Pushes = pushes;
        Send(ProtocolGame_METHOD.uMethodID_selectPushNumAck, o => { vectorInt.Write(o, pushes); EServerErrorType.Write(o, EServerErrorType.EST_NO_ERROR); });
    }

    [Handles(ProtocolGame_METHOD.uMethodID_Ping)]
    private void Ping(Packet p)
    {
        Send(ProtocolGame_METHOD.uMethodID_Pong, null);
        if (Player != null && RefillEnergy()) SendEnergy();
    }

    [Handles(ProtocolGame_METHOD.uMethodID_SetPlayerTutorial)]
    private void SetPlayerTutorial(Packet p)
    {
        uint tutorial = p.ReadUint();
        if (Player == null) return;
        Player.Tutorial = (int)tutorial;
        Send(ProtocolGame_METHOD.uMethodID_SetPlayerTutorialResult, o => o.WriteUint(tutorial));
    }
}
