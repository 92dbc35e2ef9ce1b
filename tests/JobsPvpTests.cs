extern alias server;
using Xunit;

// PvP arena, battle history and replays: a guest raised to the arena's level fights a character the
// server holds (made just before him, so ranked just above, his defence deck cut to one card), takes his rank, and
// watches the fight again from the history.
public class JobsPvpTests
{
    /// <summary>
    /// Shared by both tests so the fight is played only once. s_Won stays -1 until a match end has
    /// been seen.
    /// </summary>
    static Player s_Player;
    static string s_Me, s_Rival, s_Home, s_Details, s_After, s_Mail;
    static int s_Rank, s_MyRank;   // the rival's and the guest's ranks before the fight
    static int s_Won = -1;
    static uint s_Frames;

    /// <summary>
    /// Records the result and the frame on which the match ended, then unsubscribes. A later match,
    /// such as the replay, is recorded only after subscribing again.
    /// </summary>
    static void Ended(byte win, sbyte flag, int exp, int stars, vectorRewardItems items)
    {
        s_Won = win;
        s_Frames = MainGameUnity.instance.game.frameId;
        MenuObject.Instance.onMatchEnd -= Ended;
    }

    static Player Fought()
    {
        if (s_Player != null) return s_Player;
        // The process id keeps the two nicknames distinct between test processes.
        s_Me = "Pa" + System.Environment.ProcessId;
        s_Rival = "Pr" + System.Environment.ProcessId;
        TestGame.Start();   // the server, to hold the rival before the guest is made
        lock (server::World.Lock)
        {
            server::Player rival = server::World.CreatePlayer(server::World.Register(null, "", true), s_Rival);
            rival.Decks[5].Remove(1);
            rival.Decks[5].Remove(2);
        }
        Player player = TestGame.AtHome(s_Me);
        server::World.Change(s_Me, p =>
        {
            p.Level = 13;   // the arena opens at level 13
            p.Gold = 100;
            // Level-20 cards for the guest's team before the challenge.
            foreach (server::SItemInfo card in p.Cards) card.level = 20;
        });
        TestGame.Do(player, "wait 1");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Arena);
        // Waits until the rival appears in the opponent list.
        s_Home = TestGame.Until(player, s_Rival, "wait 1");
        // Both ranks are read before the fight, so the swap can be checked afterwards.
        s_Rank = server::World.ByNickname(s_Rival).PvpRank;
        s_MyRank = server::World.ByNickname(s_Me).PvpRank;
        // Opponent items are named by 99999999 less the rank, padded to eight digits. For example,
        // rank 7 gives "99999992".
        string item = string.Format("{0:00000000}", 99999999 - s_Rank);   // the opponent items go by rank
        s_Details = TestGame.Do(player, "click " + item + "/m_DetailsBtn", "wait 1");
        TestGame.Do(player, "click m_CloseBtn", "click " + item + "/m_ChallengeBtn", "wait 1", "click R99_E100_L80_I00", "click TeamCardSet_Dlg/m_OkBtn", "wait 5");
        // Subscribed only once the challenge is under way, so only this fight's end is recorded.
        MenuObject.Instance.onMatchEnd += Ended;
        TestGame.Until(player, "== MatchEnd_Dlg", "click m_AutoBtn");
        // the level raised by the test counts as a level-up with new unlocks: the match end goes to the town first
        TestGame.Until(player, "== Home_Panel", "wait 5", "click m_OkButton", "wait 3", "click m_OkButton");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Mail);
        s_Mail = TestGame.Do(player, "wait 1");
        TestGame.Do(player, "click HomeMail_Dlg/m_CloseBtn", "wait 1");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Arena);
        // Waits for the spent attempt to show before the screen is kept.
        s_After = TestGame.Until(player, "Battles left: 9/10", "wait 1");
        return s_Player = player;
    }

    [Fact]
    public void Arena_AWonFightTakesTheRankAboveAndCostsAnAttemptAndACooldown()
    {
        Player player = Fought();
        Assert.Contains("== PVPHome_Panel", s_Home);
        Assert.Equal(s_Rank + 1, s_MyRank);   // the rival is ranked just above the guest
        Assert.Contains("Rank: " + s_Rank, s_Home);
        Assert.Contains("Battles left: 10/10", s_Home);
        Assert.Contains("== PVPOpponentDetails_Dlg", s_Details);
        Assert.Contains("Brock", s_Details);   // his defence deck
        Assert.Equal(0, s_Won);
        Assert.Equal(s_Rank, server::World.ByNickname(s_Me).PvpRank);   // the ranks swapped
        Assert.Equal(s_Rank + 1, server::World.ByNickname(s_Rival).PvpRank);
        Assert.Contains("Battles left: 9/10", s_After);
        // For example, rank 3 earns 80 an hour, and any rank from 10 on earns 10.
        Assert.Contains("Per hour: [mpvp]" + System.Math.Max(10, 110 - 10 * s_Rank), s_After);   // the new rank's money
        Assert.Contains("You ranked " + s_Rank + " in the arena. Here is your reward.", s_Mail);   // mailed, beside the welcome gift
        Assert.Contains("You received Small Exp Potion.", s_Mail);
        // cooling down, the next challenge is offered the reset for 20 gold, then the team to fight with
        Assert.Contains("Skip the cooldown for 20 gold?", TestGame.Do(player, "click m_ChallengeBtn#1", "wait 1"));
        string team = TestGame.Do(player, "click m_OkBtn", "wait 1");
        Assert.Contains("== TeamCardSet_Dlg", team);
        // The gold in the top bar: 100 less the 20 for skipping the cooldown.
        Assert.Contains("\n  80\n", team);
        TestGame.Do(player, "click TeamCardSet_Dlg/m_BackBtn", "wait 1");
        // the rank's money earned so far is claimed
        server::World.Change(s_Me, p => p.PvpReward = 500);
        // 500 earned is claimed as 5 money, and the earned amount goes back to 0.
        string reward = TestGame.Do(player, "click m_ReceiveBtn", "wait 1");
        Assert.Contains("Success.", reward);
        Assert.Contains("Earned: [mpvp]0", reward);
        Assert.Equal(5u, server::World.ByNickname(s_Me).PvpMoney);
        // no attempts left: the button offers more for gold (conversionnum.change: 20 the first time, 2 a day at VIP 0)
        server::World.Change(s_Me, p => p.PvpLeft = 0);
        TestGame.Do(player, "click m_OkBtn", "click PVPHome_Panel/m_BackBtn", "wait 1");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Arena);
        string none = TestGame.Until(player, "Battles left: 0/10", "wait 1");
        Assert.Contains("Add", none);
        Assert.Contains("Buy more arena battles for 20 gold? Purchases left today: 2.", TestGame.Do(player, "wait 2", "click m_ChangeOpponent", "wait 1"));
        string bought = TestGame.Do(player, "click m_OkBtn", "wait 1");
        Assert.Contains("Battles left: 10/10", bought);
        // 100 less 20 for the cooldown and 20 for the battles leaves 60 gold.
        Assert.Contains("\n  60\n", bought);
        TestGame.Do(player, "click m_OkBtn");
    }

    [Fact]
    public void History_TheFightIsListedAndItsReplayEndsAsItDid()
    {
        Player player = Fought();
        string list = TestGame.Do(player, "click m_HistoryBtn", "wait 1");
        Assert.Contains("== BattleHistory_Dlg", list);
        Assert.Contains(s_Rival, list);
        Assert.Contains("\n  1\n", list);   // the ranks risen
        // The fight's result is saved, then s_Won is reset. The replay must then set it anew, with
        // the same result on the same frame.
        int won = s_Won;
        uint frames = s_Frames;
        s_Won = -1;
        MenuObject.Instance.onMatchEnd += Ended;
        Assert.Contains("The replay is over.", TestGame.Until(player, "The replay is over.", "click m_Replay"));
        Assert.Equal(won, s_Won);
        Assert.Equal(frames, s_Frames);
        Assert.Contains("== PVPHome_Panel", TestGame.Until(player, "== PVPHome_Panel", "click m_OkBtn"));
    }
}

// A guest raised to the mines' level finds a mine, holds it with a card, and an hour later collects its
// fruit and leaves it; a second mine is refused while the first is not held. Another character's public mine is
// found, won in a battle and reported, then one of the world's held by nobody; an invitation to share one is accepted
// with a card.
public class JobsMineTests
{
    [Fact]
    public void Mine_AFoundMineHeldWithACardYieldsItsFruitOverTime()
    {
        string me = "Pm" + System.Environment.ProcessId;
        Player player = TestGame.AtHome(me);
        server::World.Change(me, p => p.Level = 18);   // the mines open at level 18
        TestGame.Do(player, "wait 1");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Mine);
        // One mine may be held at a time.
        Assert.Contains("Mines: 0/1", TestGame.Do(player, "wait 1"));
        string found = TestGame.Do(player, "click m_MiningBtn", "wait 1");
        Assert.Contains("Blood Garden", found);
        Assert.Contains("10[hp1] per hour", found);
        Assert.Contains("[m_OccupyBtn]", found);
        Assert.Contains("You hold as many mines as you can.", TestGame.Do(player, "click m_MiningBtn", "wait 1"));
        TestGame.Do(player, "click m_OkBtn", "click m_OccupyBtn", "wait 1");
        string held = TestGame.Do(player, "click R99_E100_L99_I00", "click TeamCardSet_Dlg/m_OkBtn", "wait 1");
        Assert.Contains("Your team now guards the mine.", held);
        Assert.Contains("Mines: 1/1", held);
        string cards = TestGame.Do(player, "click m_OkBtn", "click m_ViewPrivateBtn", "wait 1");
        Assert.Contains("== MineCardTips_Dlg", cards);
        Assert.Contains("Ares", cards);   // the card that holds it
        TestGame.Do(player, "click MineCardTips_Dlg/m_CloseBtn", "wait 1");
        // Moving the start back 3600 seconds counts as an hour of production: 10 per hour gives
        // 10.
        server::World.Change(me, p => p.Mines[0].mineBeginCalcTime -= 3600);   // an hour later
        Assert.Contains("Produced: 10[hp1]", TestGame.Until(player, "Produced: 10", "wait 1"));   // sent as it grew
        Assert.Contains("Leave this mine now and collect 10 [hp1]?", TestGame.Do(player, "click Mine_Panel/m_QuitBtn", "wait 1"));
        string left = TestGame.Do(player, "click m_OkBtn", "wait 1");
        Assert.Contains("Mines: 0/1", left);
        Assert.DoesNotContain("Blood Garden", left);
        server::Player pl = server::World.ByNickname(me);
        // 10 fruit is one hour at the mine's speed of 10.
        Assert.Contains(System.Linq.Enumerable.Cast<server::SItemInfo>(pl.Items), i => i.ID == 20001 && i.count == 10);   // an hour's HP fruit
    }

    // a rival the server holds keeps a public mine with one card; a guest searching finds it, wins it in a battle,
    // and both hold the mine report
    [Fact]
    public void Mine_AWonAttackTakesAnotherCharactersPublicMine()
    {
        string me = "Pw" + System.Environment.ProcessId, rival = "Pv" + System.Environment.ProcessId;
        TestGame.Start();
        server::MineHoleSimpleInfo mine = server::Wire.New<server::MineHoleSimpleInfo>();
        lock (server::World.Lock)
        {
            server::Account a = server::World.Register(null, "", true);
            server::Player p = server::World.CreatePlayer(a, rival);
            // The process id keeps the mine id distinct between processes. This test's ids start
            // at 1000000 and the invitation test's at 2000000, so the two never collide.
            mine.mineID = 1000000 + System.Environment.ProcessId;
            mine.mineType.Set(1);
            mine.mineOwner = a.Uid.ToString();
            mine.mineOwnerNick = rival;
            mine.isMineValild = 1;
            // Production starts now, with an hour left to run.
            mine.mineBeginCalcTime = (int)server::Session.Now;
            mine.mineLeftTime = (int)server::Session.Now + 3600;
            mine.mineProduceSpeed = 10;
            // The rival's first card from deck 5 guards the mine.
            mine.cardinfo.iteminfos.Add(p.Deck(5)[0]);
            p.Mines.Add(mine);
        }
        Player player = TestGame.AtHome(me);
        server::World.Change(me, p => { p.Level = 18; p.Coin = 999; foreach (server::SItemInfo card in p.Cards) card.level = 20; });
        TestGame.Do(player, "wait 1");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Mine);
        // 999 coin is short of the 1000 a search costs.
        Assert.Contains("Not enough coins.", TestGame.Do(player, "wait 1", "click m_SearchBtn", "wait 1"));   // a search costs 1000
        server::World.Change(me, p => p.Coin = 2500);
        string found = TestGame.Do(player, "click m_OkBtn", "click m_SearchBtn", "wait 1");
        Assert.Contains("[m_AttackBtn]", found);
        // 2500 less the 1000 for the search.
        Assert.Equal(1500, PlayerInfomation.Instance.Coin);   // the new money sent
        string tips = TestGame.Do(player, "click m_AttackBtn", "wait 1");
        Assert.Contains(rival, tips);
        Assert.Contains("Brock", tips);   // the card holding it
        TestGame.Do(player, "click MineCardTips_Dlg/m_Btn", "wait 1", "click R99_E100_L80_I00", "click TeamCardSet_Dlg/m_OkBtn", "wait 5");
        TestGame.Until(player, "== MatchEnd_Dlg", "click m_AutoBtn");
        server::Player mePl = server::World.ByNickname(me), rivalPl = server::World.ByNickname(rival);
        // The same mine object moves from the rival to the guest.
        Assert.Contains(mine, mePl.Mines);
        Assert.DoesNotContain(mine, rivalPl.Mines);
        Assert.Equal(me, mine.mineOwnerNick);
        Assert.Contains(rivalPl.Reports, r => r.report.isMine && r.report.attackNickname == me && r.report.win);
        TestGame.Until(player, "== Home_Panel", "wait 5", "click m_OkButton", "wait 3", "click m_OkButton");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Mine);
        string record = TestGame.Do(player, "wait 1", "click m_RecordBtn", "wait 1");
        Assert.Contains("Time left:", record);   // the mine is the guest's now
        // Cut to the record dialog, so names elsewhere in the output cannot satisfy the asserts.
        record = record.Substring(record.IndexOf("== MineRecord_Dlg"));
        Assert.Contains(me, record);   // the attack, with its replay
        Assert.Contains("[m_VideoBtn]", record);   // one row, no template
        // the next search finds one of the world's public mines, held by nobody: won in a fight with no one, it is held
        string free = TestGame.Do(player, "click MineRecord_Dlg/m_CloseBtn", "click m_RightBtn", "wait 1", "click m_SearchBtn", "wait 1");
        Assert.Contains("[m_AttackBtn]", free);
        TestGame.Do(player, "click m_AttackBtn", "wait 1", "click MineCardTips_Dlg/m_Btn", "wait 1", "click R99_E100_L80_I00", "click TeamCardSet_Dlg/m_OkBtn", "wait 5");
        TestGame.Until(player, "== MatchEnd_Dlg", "click m_AutoBtn");
        TestGame.Until(player, "== Mine_Panel", "wait 5", "click m_OkButton", "wait 3", "click m_OkButton");
        // Two mines are shown as held against a limit of 1.
        Assert.Contains("[m_InviteBtn]", TestGame.Until(player, "Mines: 2/1", "wait 1"));   // a helper can be invited
        // Must be a mine other than the one won from the rival.
        Assert.Contains(mePl.Mines, m => m != mine && m.mineType.Get() == 1 && m.mineOwnerNick == me && m.cardinfo.iteminfos.Count > 0);
    }

    // a rival holding a public mine invites the guest to share it; the guest accepts with a card and assists in it
    [Fact]
    public void Mine_AnInvitationAcceptedWithACardMakesTheGuestAssistInTheMine()
    {
        string me = "Ps" + System.Environment.ProcessId, rival = "Pt" + System.Environment.ProcessId;
        Player player = TestGame.AtHome(me);
        server::World.Change(me, p => p.Level = 18);
        server::MineHoleSimpleInfo mine = server::Wire.New<server::MineHoleSimpleInfo>();
        lock (server::World.Lock)
        {
            server::Account a = server::World.Register(null, "", true);
            server::Player p = server::World.CreatePlayer(a, rival);
            mine.mineID = 2000000 + System.Environment.ProcessId;
            mine.mineProduceSpeed = 10;
            mine.mineType.Set(1);
            mine.mineOwner = a.Uid.ToString();
            mine.mineOwnerNick = rival;
            mine.mineLeftTime = (int)server::Session.Now + 3600;
            mine.cardinfo.iteminfos.Add(p.Deck(5)[0]);
            p.Mines.Add(mine);
            // The invitation is sent under the lock, together with the mine's creation.
            server::Session.InviteToMine(a, mine, System.Linq.Enumerable.First(server::World.Characters(), c => c.Player.Nickname == me));
        }
        TestGame.Do(player, "wait 1");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Mine);
        string list = TestGame.Do(player, "wait 1", "click m_ApplyBtn", "wait 1");
        Assert.Contains(rival + " asks for your help at a mine.", list);
        string friend = TestGame.Do(player, "click m_GoBtn", "wait 1");
        Assert.Contains("== FriendMine_Panel", friend);
        Assert.Contains("[m_HelpBtn]", friend);
        TestGame.Do(player, "click m_HelpBtn", "wait 1");
        string done = TestGame.Do(player, "click R99_E100_L99_I01", "click SelectCard_Dlg/m_OkBtn", "wait 1");
        Assert.DoesNotContain("[m_HelpBtn]", done);
        // Searches only after the holder's name, so the guest must be listed beside the holder.
        Assert.Contains(me, done.Substring(done.IndexOf(rival)));   // the guest beside the holder
        Assert.Equal(me, mine.assistantNick);
        server::World.Change(rival, p => p.Mines.Remove(mine));   // not to be found by the other tests' search
    }
}
