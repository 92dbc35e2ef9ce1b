extern alias server;
using System;
using System.Linq;
using Xunit;

// Leaderboards, mail, achievements, invites, daily missions and the daily sign-in as a player does them, from a
// new guest on the home screen, against the server stand-in.
public class JobsProgressTests
{
    // the text of one screen's listing ("== Name" up to the next screen)
    static string Screen(string show, string name)
    {
        // LastIndexOf takes the newest listing of the screen when the output holds several.
        int start = show.LastIndexOf("== " + name + "\n", StringComparison.Ordinal);
        // An absent screen gives an empty string, so the Contains asserts fail with a message
        // rather than an exception.
        if (start < 0) return string.Empty;
        // Starting 3 past the start skips this screen's own "== ". The search therefore stops at
        // the next header. For example, "== A\n x\n== B\n" with name A gives "== A\n x".
        int end = show.IndexOf("\n== ", start + 3, StringComparison.Ordinal);
        return end < 0 ? show.Substring(start) : show.Substring(start, end - start);
    }

    // what the server stand-in does for a character between screens (a stand-in for what other jobs' screens do)
    static void OnServer(string nickname, Action<server::Session> act)
    {
        // World.Lock is held around the change to the server's state. First throws if no character
        // has that nickname.
        lock (server::World.Lock) act(server::World.Characters().First(a => a.Player.Nickname == nickname).Session);
    }

    // The level board ranks the characters the server holds; a row opens the card tips with that player's team;
    // the combat board ranks by team strength; the arena, guild, contribution and mine boards rank every character (the
    // guild board every guild, a row opening the guild's tips), not only the player's own row.
    [Fact]
    public void LeaderboardRanksThePlayersAndShowsARankedPlayersTeam()
    {
        Player player = TestGame.AtHome("QLeader1");
        string board = Screen(TestGame.Do(player, "click m_LeaderBoardBtn", "wait 2"), "LeaderBoard_Panel");
        Assert.Contains("[item0]", board);
        Assert.Contains("QLeader1", board);
        string tips = Screen(TestGame.Do(player, "click item0", "wait 2"), "LeaderboardCardTips_Dlg");
        // The rank must be a positive integer with no leading zero.
        Assert.Matches(@"Rank: [1-9]\d*\n", tips);   // the arena rank
        Assert.Contains("Ares", tips);
        string combat = Screen(TestGame.Do(player, "click LeaderboardCardTips_Dlg/m_CloseBtn", "click m_CombatRankBtn", "wait 2"), "LeaderBoard_Panel");
        Assert.Contains("Hero power", combat);
        Assert.Contains("QLeader1", combat);
        // A second character with a guild gives the arena, guild, contribution and mine boards a
        // second row, item1.
        server::Account other = server::World.Register(null, "x", true);
        server::World.CreatePlayer(other, "QLeader2");
        lock (server::World.Lock) server::Session.NewGuild(other, "Board28", 1);
        Assert.Contains("[item1]", Screen(TestGame.Do(player, "click m_PVPRankBtn", "wait 2"), "LeaderBoard_Panel"));
        string arena = Screen(TestGame.Do(player, "click item0", "wait 2"), "LeaderboardCardTips_Dlg");   // the arena tips: wins and power
        // item0 is the top row, so its tips must show the wins of the character ranked 1.
        Assert.Contains("Wins: " + server::World.Characters().First(a => a.Player.PvpRank == 1).Player.PvpWins + "\n", arena);
        Assert.Matches(@"Power: [1-9]\d*\n", arena);
        TestGame.Do(player, "click LeaderboardCardTips_Dlg/m_CloseBtn", "wait 1");
        Assert.Contains("Board28", Screen(TestGame.Do(player, "click m_GuildRankBtn", "wait 2"), "LeaderBoard_Panel"));
        Assert.Contains("Leader: ", Screen(TestGame.Do(player, "click item0", "wait 2"), "LeaderboardGuildTips_Dlg"));   // a guild row: its leader
        TestGame.Do(player, "click LeaderboardGuildTips_Dlg/m_CloseBtn", "wait 1");
        Assert.Contains("QLeader2", Screen(TestGame.Do(player, "click m_GuildContrbuteBtn", "wait 2"), "LeaderBoard_Panel"));
        Assert.Contains("[item1]", Screen(TestGame.Do(player, "click m_MineLootBtn", "wait 2"), "LeaderBoard_Panel"));
        Assert.Contains("[item1]", Screen(TestGame.Do(player, "click m_MineCollectionBtn", "wait 2"), "LeaderBoard_Panel"));
    }

    // The welcome gift mail (mail.Sheet1 "Gift") opens in MailDetail_Dlg; taking it puts the potion into the bag
    // and the mail leaves the list. The mailbox opens from the lobby's mail building.
    [Fact]
    public void MailAttachmentIsTakenIntoTheBag()
    {
        Player player = TestGame.AtHome("QMail001");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Mail);
        string box = Screen(TestGame.Do(player, "wait 1"), "HomeMail_Dlg");
        Assert.Contains("Gift", box);
        Assert.Contains("You received Small Exp Potion.", box);
        string detail = Screen(TestGame.Do(player, "click 000/m_DeltailBtn", "wait 1"), "MailDetail_Dlg");
        Assert.Contains("Claim", detail);
        string after = TestGame.Do(player, "click m_BackBtn", "wait 2");
        Assert.DoesNotContain("== MailDetail_Dlg", after);
        Assert.DoesNotContain("You received", Screen(after, "HomeMail_Dlg"));
        Assert.Contains(PlayerInfomation.Instance.ItemBagData.Values, i => i.ID == 21001);   // the bag the backpack screen lists
    }

    [Fact]
    public void MailIsDeleted()
    {
        Player player = TestGame.AtHome("QMail002");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Mail);
        TestGame.Do(player, "wait 1", "click 000/m_DeltailBtn", "wait 1");
        string after = TestGame.Do(player, "click m_DeleteBtn", "wait 2");
        Assert.DoesNotContain("== MailDetail_Dlg", after);
        Assert.Contains("== HomeMail_Dlg", after);
        Assert.DoesNotContain("You received", Screen(after, "HomeMail_Dlg"));
    }

    // Achievement_Dlg shows the server's progress ("Own 5 heroes" counts the hero cards, not their shards); when
    // the coin reaches 10000 "Own 10000 coins" completes and its gold is taken.
    [Fact]
    public void AchievementCompletesAndItsRewardIsTaken()
    {
        Player player = TestGame.AtHome("QAchiev1");
        string list = Screen(TestGame.Do(player, "click m_AchievementBtn", "wait 1"), "Achievement_Dlg");
        Assert.Contains("500/10000", list);
        Assert.Contains("[Item1002/m_GetGift] (disabled)", list);
        Assert.Contains("3/5", list);
        // 500 coin plus 9500 makes exactly 10000. The two shards leave "Own 5 heroes" at 3/5,
        // because shards are not counted as hero cards.
        OnServer("QAchiev1", s => { s.Player.Grant(99999, 9500); s.Player.Grant(3001001, 1); s.Player.Grant(3002001, 1); s.SendMoney(); });   // coin and shards earned elsewhere
        list = Screen(TestGame.Do(player, "wait 1"), "Achievement_Dlg");
        Assert.Contains("3/5", list);
        Assert.Contains("10000/10000", list);
        Assert.Contains("[Item1002/m_GetGift]", list);
        Assert.DoesNotContain("[Item1002/m_GetGift] (disabled)", list);
        string after = TestGame.Do(player, "click Item1002/m_GetGift", "wait 2");
        Assert.Contains("Achievements: 1/4", after);
        Assert.Contains("  40\n", after);   // gold 10 + 30
    }

    // A new player enters the inviter's code (the character id PlayerInformation_Dlg shows) when naming the
    // character; the inviter's Invite_Dlg then counts 1/1 and its gold is taken. A wrong code is refused.
    [Fact]
    public void InviteCodeCountsForTheInviterWhoTakesTheReward()
    {
        Player inviter = TestGame.AtHome("QInviter");
        string info = Screen(TestGame.Do(inviter, "click m_DetailInfoBtn", "wait 1"), "PlayerInformation_Dlg");
        // The character id is the line straight after the nickname in PlayerInformation_Dlg.
        string[] lines = info.Split('\n').Select(l => l.Trim()).ToArray();
        string code = lines[Array.IndexOf(lines, "QInviter") + 1];
        // The inviter's prefs are taken before the new guest starts. Start(prefs) later uses them
        // to continue as the inviter.
        string prefs = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");

        Player friend = TestGame.Start();
        TestGame.Until(friend, "== ServerList_Dlg", "click m_StartUpBtn", "click m_GuestLoginBtn");
        TestGame.Until(friend, "== FirstLogin_Panel", "click 1");
        // A code that belongs to no character is refused, and the naming screen stays open.
        Assert.Contains("That no longer exists.", TestGame.Until(friend, "That no longer exists.", "type m_Input QInvitee1", "type m_InputInviteFriend 999999", "click m_SendBtn"));
        // OK closes the refusal, and the same screen then takes the inviter's real code.
        Assert.Contains("== Ingame_Panel", TestGame.Until(friend, "== Ingame_Panel", "click m_OkBtn", "type m_InputInviteFriend " + code, "click m_SendBtn"));

        // Back as the inviter. The server counts the friend's code against this character.
        Player back = TestGame.Start(prefs);
        TestGame.Until(back, "[m_ContinueBtn]", "click m_StartUpBtn");
        TestGame.Until(back, "== ServerList_Dlg", "click m_ContinueBtn");
        TestGame.Until(back, "[m_InviteBtn]", "click 1");
        string invites = Screen(TestGame.Until(back, "1/1", "click m_InviteBtn"), "Invite_Dlg");
        Assert.Contains("1/1", invites);
        Assert.Contains("1/5", invites);
        Assert.Contains("  60\n", TestGame.Do(back, "click m_GetBtn", "wait 2"));   // gold 10 + 50
    }

    // DayMission_Dlg lists the day's missions with progress; after three campaign wins (as the battle server
    // counts them) the first is finished and its coin and exp are taken.
    [Fact]
    public void DailyMissionIsFinishedAndClaimed()
    {
        Player player = TestGame.AtHome("QMission");
        string list = Screen(TestGame.Do(player, "click m_DailyBtn", "wait 1"), "DayMission_Dlg");
        Assert.Contains("Win 3 campaign battles", list);
        Assert.Contains("0/3", list);
        Assert.Contains("[000/m_Go]", list);
        // Three campaign wins, one per call, bring the first mission to 3/3.
        OnServer("QMission", s => { for (int i = 0; i < 3; ++i) s.TrackMission(server::Session.TrackCampaign); });
        list = Screen(TestGame.Do(player, "wait 1"), "DayMission_Dlg");
        Assert.Contains("3/3", list);
        Assert.Contains("[m_Receive]", list);
        string after = TestGame.Do(player, "click m_Receive", "wait 2");
        Assert.DoesNotContain("[m_Receive]", Screen(after, "DayMission_Dlg"));
        Assert.Contains("  15000\n", after);   // coin 500 + 1000, and levels 2 to 7's 1000 to 3500 (playerlevel.level)
        Assert.Equal(7, PlayerInfomation.Instance.Level);   // its 50 exp: levels 1 to 6 need 5 to 10
    }

    // DailyReward_Dlg lists the month's rewards; day 1 is signed for in DailyRewardReceive_Dlg and its shards
    // shown as new; day 2 cannot be taken the same day.
    [Fact]
    public void DailySignInTakesTheDaysRewardOnce()
    {
        Player player = TestGame.AtHome("QSignIn1");
        string grid = Screen(TestGame.Do(player, "click m_DayRewardBtn", "wait 2"), "DailyReward_Dlg");
        Assert.Contains("Signed in 0 of 31 days", grid);
        Assert.Contains("[Item01]\n  Kira\n  ×5\n", grid);   // day 1: 5 Kira shards (DayReward.Serial)
        Assert.Contains("[m_ReceiveBtn]\n", Screen(TestGame.Do(player, "click Item01", "wait 1"), "DailyRewardReceive_Dlg"));
        string after = TestGame.Do(player, "click m_ReceiveBtn", "wait 2");
        Assert.Contains("Signed in 1 of 31 days", Screen(after, "DailyReward_Dlg"));
        Assert.Contains("Kira\n  [ffD000]5[-]/30", Screen(after, "NewShard_Dlg"));   // the shards, new to the player
        // Day 2 cannot be taken on the day day 1 was. Its button is disabled, and pressing it
        // leaves the count at 1.
        Assert.Contains("[m_ReceiveBtn] (disabled)", Screen(TestGame.Do(player, "click Item02", "wait 1"), "DailyRewardReceive_Dlg"));
        Assert.Contains("Signed in 1 of 31 days", Screen(TestGame.Do(player, "click m_ReceiveBtn", "wait 2"), "DailyReward_Dlg"));
    }
}
