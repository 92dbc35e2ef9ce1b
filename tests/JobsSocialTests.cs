using System;
using System.Collections.Generic;
using System.Reflection;
using LogicModule;
using Xunit;

// Friends and chat, expedition, Fight5, furnace, online war: the server's messages handed on by the comm
// module (CommModule.Dispatch) to the session callbacks while the game runs, and what the player model, the MenuObject
// events and the screen show then; chat through Chat_Dlg and the server stand-in.
public class JobsSocialTests
{
    /// <summary>
    /// One character shared by every test in this class, logged in on first use.
    /// </summary>
    static Player s_Player;

    static Player Home
    {
        get
        {
            // The process ID gives each run its own nickname, up to four digits.
            if (s_Player == null) s_Player = TestGame.AtHome("Social" + Environment.ProcessId % 10000);
            return s_Player;
        }
    }

    // a message as the comm module takes it off the wire (without its 6-byte header)
    public static void Hand(int methodId, Action<ProtocolParser> writeBody)
    {
        ProtocolParser sent = new ProtocolParser();
        // The method ID goes first, then the body, as Dispatch reads them.
        sent.WriteInt(methodId);
        writeBody(sent);
        // Dispatch is private, so it is called by reflection on the game's live comm module. Tests
        // assert right after Hand returns, so they rely on Dispatch handling the message before it
        // returns.
        typeof(CommModule).GetMethod("Dispatch", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(CS_Main.Instance.g_commModule, new object[] { sent.ToArray() });
    }

    // a wire struct with its class-typed fields that are still null made empty, so its Write can write it
    public static T Filled<T>() where T : new()
    {
        return (T)Fill(new T(), 0);
    }

    static object Fill(object o, int depth)
    {
        foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Fields already set, and value types, which are never null, are left as they are.
            if (f.GetValue(o) != null) continue;
            // Strings become empty. Class fields with a parameterless constructor are built and
            // filled in turn. Other null fields stay null.
            if (f.FieldType == typeof(string)) f.SetValue(o, string.Empty);
            else if (f.FieldType.IsClass && depth < 8 && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                f.SetValue(o, Fill(Activator.CreateInstance(f.FieldType), depth + 1));
        }
        return o;
    }

    // The relation data fills the friends and applicants; accepting an applicant makes him a friend
    [Fact]
    public void RelationDataAndAcceptFriendUpdateTheFriends()
    {
        Player player = Home;
        int inits = 0;
        List<string> added = new List<string>();
        MenuObject.voidDelegate onInit = () => inits++;
        MenuObject.on_FriendUpdate onAdd = account => added.Add(account);
        // MenuObject is shared by all tests, so handlers are removed again right after the
        // messages.
        MenuObject.Instance.onInitFriendRelationData += onInit;
        MenuObject.Instance.onAddFriend += onAdd;

        SRelationInfo relations = Filled<SRelationInfo>();
        SFriendInfo friend = Filled<SFriendInfo>();
        friend.account = "f-1";
        friend.nickname = "Friend1";
        // One friend and one applicant, keyed by account, with a cap of 30.
        relations.friendMap["f-1"] = friend;
        SFriendApplyInfo applicant = Filled<SFriendApplyInfo>();
        applicant.account = "a-1";
        applicant.nickname = "Applicant1";
        relations.beApplyMap["a-1"] = applicant;
        relations.friendMaxNum = 30;
        Hand(ProtocolGame_METHOD.uMethodID_GetRelationDataResult, p => SRelationInfo.Write(p, relations));

        PlayerInfomation model = PlayerInfomation.Instance;
        Assert.Equal("Friend1", model.FriendDict["f-1"].Nickname);
        Assert.Equal("Applicant1", model.FriendApplicantDict["a-1"].Nickname);
        Assert.Equal(30, model.FriendMaxNum);
        Assert.Equal(1, inits);

        SFriendInfo accepted = Filled<SFriendInfo>();
        accepted.account = "a-1";
        accepted.nickname = "Applicant1";
        // The result carries SE_OK before the friend, as the accepted case is read.
        Hand(ProtocolGame_METHOD.uMethodID_AcceptFriendResult, p => { EServerErrorType.Write(p, EServerErrorType.SE_OK); SFriendInfo.Write(p, accepted); });
        // Removed before the asserts, so a failing assert leaves no handler behind.
        MenuObject.Instance.onInitFriendRelationData -= onInit;
        MenuObject.Instance.onAddFriend -= onAdd;

        Assert.False(model.FriendApplicantDict.ContainsKey("a-1"));
        Assert.Equal("Applicant1", model.FriendDict["a-1"].Nickname);
        Assert.Equal(new[] { "a-1" }, added);
        TestGame.Do(player, "click m_OkBtn");
    }

    // A world message goes through the server stand-in and comes back as a ChatItem in Chat_Dlg
    [Fact]
    public void ChatMessageComesBackIntoTheChatDialog()
    {
        Player player = Home;
        TestGame.Until(player, "== Chat_Dlg", "click m_ChatBtn");
        string screen = TestGame.Until(player, "Hello from S", "type m_TextInput Hello from S", "click m_SendBtn");
        Assert.Contains("Hello from S", screen);
        // Searched from Chat_Dlg on, so a nickname elsewhere on screen cannot satisfy it.
        Assert.Contains(PlayerInfomation.Instance.NickName, screen.Substring(screen.IndexOf("== Chat_Dlg")));
        Assert.Contains(PlayerInfomation.Instance.SavedChatInfo, m => m.msg == "Hello from S");
        TestGame.Do(player, "click m_CloseBtn");
    }

    // A private message to a name no one online has is refused (On_ChatFailed: a popup)
    [Fact]
    public void PrivateMessageToNoOneIsRefused()
    {
        Player player = Home;
        TestGame.Until(player, "== Chat_Dlg", "click m_ChatBtn");
        string screen = TestGame.Until(player, "== PopupS_Dlg", "type m_NameInput NoSuchPlayer", "type m_TextInput psst", "click m_SendBtn");
        Assert.Contains("== PopupS_Dlg", screen);
        Assert.Contains(EServerErrorTypeLoc.GetLocalizedString(EServerErrorType.GameObjectNotExist), screen);
        TestGame.Do(player, "click m_OkBtn", "click m_CloseBtn");
    }

    // The expedition data, a task added and the star count reach the player model and raise their events
    [Fact]
    public void ExpeditionDataAndTaskUpdatesReachThePlayer()
    {
        // Only forces the shared login. The value is not used.
        Home.ToString();
        List<int> tasks = new List<int>();
        int starEvents = 0;
        MenuObject.on_UpdateExpeditionTask onTask = (op, task) => tasks.Add(task.taskUUID);
        MenuObject.voidDelegate onStars = () => starEvents++;
        MenuObject.Instance.onUpdateExpeditionTask += onTask;
        MenuObject.Instance.onUpdateExpeditionStarNum += onStars;

        MapExpeditionReset resets = new MapExpeditionReset();
        SExpeditionTaskDB db = Filled<SExpeditionTaskDB>();
        Hand(ProtocolGame_METHOD.uMethodID_SendExpeditionData, p => { MapExpeditionReset.Write(p, resets); SExpeditionTaskDB.Write(p, db); });
        SExpeditionTask task = Filled<SExpeditionTask>();
        task.taskUUID = 77;
        task.taskID = 1;
        Hand(ProtocolGame_METHOD.uMethodID_UpdateExpeditionTask, p => { EOpreateType.Write(p, new EOpreateType(EOpreateType.ADD)); SExpeditionTask.Write(p, task); });
        // Day stars 4, week stars 9.
        Hand(ProtocolGame_METHOD.uMethodID_UpdateExpeditionStarNum, p => { p.WriteInt(4); p.WriteInt(9); });
        MenuObject.Instance.onUpdateExpeditionTask -= onTask;
        MenuObject.Instance.onUpdateExpeditionStarNum -= onStars;

        SExpeditionTaskDB model = PlayerInfomation.Instance.ExpeditionTaskData;
        Assert.Equal(1, model.taskMap[77].taskID);
        Assert.Equal(4, model.dayStarNum);
        Assert.Equal(9, model.weekStarNum);
        Assert.Equal(new[] { 77 }, tasks);
        Assert.Equal(1, starEvents);
    }

    // At login the Fight5 times make the game ask for its Fight5 data, which the server stand-in answers;
    // a fight count notice then updates it
    [Fact]
    public void Fight5DataIsAskedForAtLoginAndCountsUpdate()
    {
        Home.ToString();
        Fight5_Data data = PlayerInfomation.Instance.Fight5Data;
        Assert.NotNull(data);
        Assert.Equal(5, data.NumberOfAttack);
        Assert.InRange(data.WhichDay, 1, 7);
        Assert.True(PlayerInfomation.Instance.FiveBattleOverTime > 0);

        int notices = 0;
        MenuObject.voidDelegate onCount = () => notices++;
        MenuObject.Instance.onFight5_FightCount_Notify += onCount;
        // Attack count 3, next recover time 12345.
        Hand(ProtocolGame_METHOD.uMethodID_Fight5_FightCount_Notify, p => { p.WriteInt(3); p.WriteUint(12345); });
        MenuObject.Instance.onFight5_FightCount_Notify -= onCount;
        Assert.Equal(3, PlayerInfomation.Instance.Fight5Data.NumberOfAttack);
        Assert.Equal(12345u, PlayerInfomation.Instance.Fight5Data.NextRecoverTime);
        Assert.Equal(1, notices);
    }

    // Choosing a base score without the gold for it raises On_NoEnoughGold
    [Fact]
    public void Fight5SelectScoreWithoutGoldRaisesNoEnoughGold()
    {
        Home.ToString();
        int raised = 0;
        MenuObject.voidDelegate onGold = () => raised++;
        MenuObject.Instance.OnNoEnoughGold += onGold;
        Hand(ProtocolGame_METHOD.uMethodID_Fight5_SelectBaseScore_request_failed, p => EServerErrorType.Write(p, new EServerErrorType(329)));
        MenuObject.Instance.OnNoEnoughGold -= onGold;
        Assert.Equal(1, raised);
    }

    // The furnace's equipment list reaches its event; a refused take shows the error and raises nothing
    [Fact]
    public void FurnaceEquipListRaisesItsEventAndARefusalShowsAPopup()
    {
        Player player = Home;
        MapSFurnanceEquipInfo got = null;
        int taken = 0;
        MenuObject.on_requestMyFurnanceEquipListResult onList = list => got = list;
        MenuObject.on_getFurnanceEquipResult onTake = (uuid, equipID) => taken++;
        MenuObject.Instance.onrequestMyFurnanceEquipListResult += onList;
        MenuObject.Instance.ongetFurnanceEquipResult += onTake;

        MapSFurnanceEquipInfo equips = new MapSFurnanceEquipInfo();
        equips[501] = new SFurnanceEquipInfo { uuid = 501, equipID = 3001, beginFuranceTime = 1000, subMinute = 5 };
        Hand(ProtocolGame_METHOD.uMethodID_requestMyFurnanceEquipListResult, p => MapSFurnanceEquipInfo.Write(p, equips));
        // A take of 501 refused with GameObjectNotExist. Its event must not be raised.
        Hand(ProtocolGame_METHOD.uMethodID_getFurnanceEquipResult, p => { p.WriteLong(501); p.WriteInt(3001); EServerErrorType.Write(p, EServerErrorType.GameObjectNotExist); });
        MenuObject.Instance.onrequestMyFurnanceEquipListResult -= onList;
        MenuObject.Instance.ongetFurnanceEquipResult -= onTake;

        Assert.Equal(3001, got[501].equipID);
        Assert.Equal(5, got[501].subMinute);
        Assert.Equal(0, taken);
        // Gives the refusal's popup time to show.
        string screen = TestGame.Do(player, "wait 0.5");
        Assert.Contains("== PopupS_Dlg", screen);
        TestGame.Do(player, "click m_OkBtn");
    }
}

// Fight5 and online war: the battles they start (each from its own home screen, since it leaves it)
public class JobsSocialBattleTests
{
    static int SummonCard()
    {
        foreach (KeyValuePair<int, CardData> kv in DataManager.Instance.CardData)
        {
            // The first card with LinkType 0 and HP above zero. It returns 0 when there is none.
            if (kv.Value.LinkType == 0 && kv.Value.HP > 0) return kv.Key;
        }
        return 0;
    }

    static vectorAgentInfos Cards(int cardID)
    {
        SAgentInfo card = JobsSocialTests.Filled<SAgentInfo>();
        card.cardID = cardID;
        card.level = 1;
        vectorAgentInfos cards = new vectorAgentInfos();
        cards.Add(card);
        return cards;
    }

    // A started Fight5 fight opens the battle scene with map -4, and the battle's Fight5 start begins it
    [Fact]
    public void Fight5StartFightOpensTheBattleWithMapMinus4()
    {
        // A character of its own, since the battle leaves the home screen.
        Player player = TestGame.AtHome("Fightfive" + Environment.ProcessId % 10000);
        JobsSocialTests.Hand(ProtocolGame_METHOD.uMethodID_Fight5_StartFight_request_succeed, p => { Fight5_FightType.Write(p, new Fight5_FightType()); p.WriteInt(1); });
        string screen = TestGame.Until(player, "== Ingame_Panel", "wait 1");
        Assert.Contains("== Ingame_Panel", screen);
        Assert.Equal(-4, PlayerInfomation.Instance.MapID);
        // The started Fight5 fight sets map -4 and game type 9.
        Assert.Equal(9, PlayerInfomation.Instance.GameType);

        int cardID = SummonCard();
        SAllBattleData data = JobsSocialTests.Filled<SAllBattleData>();
        JobsSocialTests.Hand(ProtocolBattle_METHOD.uMethodID_StartFight5Pvp, p =>
        {
            Fight5_FightType.Write(p, new Fight5_FightType());
            // The same card in both teams. The check is that it reaches the enemy team's commands.
            vectorAgentInfos.Write(p, Cards(cardID));
            vectorAgentInfos.Write(p, Cards(cardID));
            SAllBattleData.Write(p, data);
        });
        Assert.True(MainGameUnity.instance.battleReady);
        Assert.Contains(MainGameUnity.instance.game.teams[(int)Config.eCamp.emEnemy].commands, c => c.id == cardID);
    }

    // The online war's start (through the comm module's OnlineWar receiver) opens the battle with both teams,
    // and a frame's action summons the acting side's card
    [Fact]
    public void OnlineWarStartsTheBattleAndItsFramesReachIt()
    {
        Player player = TestGame.AtHome("Onlinewar" + Environment.ProcessId % 10000);
        int cardID = SummonCard();
        vectorAgentInfos mine = Cards(cardID), theirs = Cards(cardID);
        SAllBattleData data = JobsSocialTests.Filled<SAllBattleData>();
        // Their team is written before the player's. The second list ends up in emMy, as asserted
        // below.
        JobsSocialTests.Hand(ProtocolOnlineWar_METHOD.uMethodID_OnlineWar_StartWar_succeed, p =>
        {
            p.WriteUint(42);
            vectorAgentInfos.Write(p, theirs);
            vectorAgentInfos.Write(p, mine);
            SAllBattleData.Write(p, data);
            p.WriteInt(1);
        });
        Assert.Equal(12, PlayerInfomation.Instance.GameType);
        TestGame.Until(player, "== Ingame_Panel", "wait 1");
        Assert.NotNull(MainGameUnity.instance);
        Assert.True(MainGameUnity.instance.battleReady);
        Team team = MainGameUnity.instance.game.teams[(int)Config.eCamp.emMy];
        Assert.Contains(team.commands, c => c.id == cardID);
        Assert.Contains(MainGameUnity.instance.game.teams[(int)Config.eCamp.emEnemy].commands, c => c.id == cardID);
        // Counted before the frame, so exactly one summoned agent is expected.
        int before = team.agents.Count;
        vecOnlineWar_ActionData actions = new vecOnlineWar_ActionData();
        // A UseSkill action whose parameter is the card to summon.
        actions.Add(new OnlineWar_ActionData { WarId = 1, ActionType = new OnlineWar_ActionType(OnlineWar_ActionType.UseSkill), ActionParam = cardID });
        // Frame number 1, then its actions.
        JobsSocialTests.Hand(ProtocolOnlineWar_METHOD.uMethodID_OnlineWar_Frame, p => { p.WriteInt(1); vecOnlineWar_ActionData.Write(p, actions); });
        Assert.Equal(before + 1, team.agents.Count);
    }
}
