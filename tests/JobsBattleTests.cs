extern alias server;
using Xunit;

// Battle, PvE campaign and sweep: a new guest taps the campaign building of the town, picks a stage of
// the first chapter, sets the team and plays the battle with the AI to the match end screen.
public class JobsBattleTests
{
    // The town's buildings are 3D colliders the lobby camera ray-casts (LobbyMainCamera.OnGUITouchClick); the player
    // has no such touch, so the test does what a tap on the building does.
    static string Tap(Player player, int building)
    {
        // The wait lets the building's screen open before its text is returned.
        TestGame.TapBuilding(building);
        return TestGame.Do(player, "wait 1");
    }

    /// <summary>
    /// Opens the campaign and the first stage's detail, and returns that screen's text.
    /// </summary>
    static string OpenFirstStage(Player player)
    {
        Tap(player, Panel_Top.SceneMain_ItemType_PVE);
        return TestGame.Do(player, "click m_SmallPveItemList0", "wait 1");
    }

    // a stage of the first chapter (its item's button) played on Auto with the team kept: the screens from its chest
    // (won) to the match end, then home
    static string Win(Player player, string stage)
    {
        Tap(player, Panel_Top.SceneMain_ItemType_PVE);
        // The prefix names the dialog whose m_OkBtn is clicked.
        TestGame.Do(player, "click " + stage, "wait 1", "click m_StartBtn", "wait 1", "click m_SkipBtn", "wait 1", "click TeamCardSet_Dlg/m_OkBtn", "wait 2", "click m_AutoBtn");
        // Both the chest screen and the match end screen go into the returned text.
        string end = TestGame.Until(player, "[m_ChestBtn]") + TestGame.Until(player, "== MatchEnd_Dlg", "click m_ChestBtn");
        // The screens after the match end are skipped until the home panel shows, so every Win
        // ends in the town.
        TestGame.Until(player, "== Home_Panel", "wait 5", "click m_SkipBtn", "wait 5", "click m_HomeButton");
        return end;
    }

    /// <summary>
    /// xUnit makes a new instance for each test, so the guest and its screens are static: Cleared
    /// plays the stages once and every test of the class reads that same run.
    /// </summary>
    static Player s_Player;
    static string s_Stage, s_Battle, s_Won, s_End, s_Home, s_Next, s_Fort, s_Lobby;

    // a new guest who has played the first stage with the AI, and the screens on the way
    static Player Cleared()
    {
        // Only the first call plays; later calls return the guest as the first call left it.
        if (s_Player != null) return s_Player;
        // The process id makes the nickname differ between runs, so each run starts with a new
        // guest.
        Player player = TestGame.AtHome("Ob" + System.Environment.ProcessId);
        s_Stage = OpenFirstStage(player);
        TestGame.Do(player, "click m_StartBtn", "wait 1", "click m_SkipBtn", "wait 1", "click R99_E100_L99_I00", "click TeamCardSet_Dlg/m_OkBtn");
        s_Battle = TestGame.Do(player, "click m_CancelBtn", "wait 5");
        s_Won = TestGame.Do(player, "click m_AutoBtn", "wait 40");
        s_End = TestGame.Do(player, "click m_ChestBtn", "wait 10", "click m_SkipBtn", "wait 5");
        s_Home = TestGame.Do(player, "click m_HomeButton", "wait 5");
        Tap(player, Panel_Top.SceneMain_ItemType_PVE);
        s_Next = TestGame.Do(player, "click m_SmallPveItemList1", "wait 1");   // no new login
        TestGame.Do(player, "click PveSmallMapDetailInfo_Dlg/m_CloseBtn", "click m_BackBtn", "wait 1");
        Win(player, "m_SmallPveItemList1");
        Win(player, "m_SmallPveItemList1");   // once more for Orc Fort's level 3
        s_Fort = Win(player, "m_SmallPveItemList2");   // the chapter's last stage won: back home, the lobby's buildings still open
        // Tapped once more after the chapter's last win, to see that the lobby still opens.
        s_Lobby = Tap(player, Panel_Top.SceneMain_ItemType_PVE);
        // Back to the town, where each test here starts.
        TestGame.Do(player, "click m_BackBtn", "wait 1");
        return s_Player = player;
    }

    [Fact]
    public void Battle_AStageBattleWithTheAIRunsToTheMatchEndAndBackHome()
    {
        Cleared();
        Assert.Contains("== PveSmallMapDetailInfo_Dlg", s_Stage);
        Assert.Contains("Hill Path", s_Stage);
        Assert.Contains("Cost: [hope]5", s_Stage);
        Assert.Contains("== Ingame_Panel", s_Battle);
        Assert.Contains("[m_ChestBtn]", s_Won);   // won: the chest
        Assert.Contains("== MatchEnd_Dlg", s_End);
        Assert.Contains("+5 XP", s_End);
        Assert.Contains("Ares", s_End);   // the first-clear reward: the guest has him already, so his shards come
        // Looked up by the nickname made in Cleared, so the two must stay the same.
        server::Player account = server::World.ByNickname("Ob" + System.Environment.ProcessId);
        // Exactly one card 1001001: the first-clear reward added no second copy.
        Assert.Single(account.Cards, c => c.ID == 1001001);
        Assert.Contains(account.Cards, c => c.ID == 3001001 && c.count == 30);   // as many as make him (Merge.Cardmerge)
        Assert.Contains("== Home_Panel", s_Home);
        Assert.Contains("Lv.2", s_Home);   // the stage's 5 exp: level 1's
        Assert.Contains("34/34", s_Home);   // the stage's 5 energy spent, then level 2's energy
        Assert.Contains("\n  40\n", s_Home);   // 10 gold, the first clear's 20 and level 2's 10
        Assert.Contains("Goblin Camp:Goblin Camp stage.", s_Next);   // the next stage open
        Assert.DoesNotContain("Clear Hill Path first.", s_Next);
        Assert.Contains("[m_ChestBtn]", s_Fort);   // Orc Fort won
        Assert.Contains("+6 XP", s_Fort);
        Assert.Contains("== HomePve_Panel", s_Lobby);
    }

    // pause shows GamePause_Dlg (a guest still in the tutorial steps, TutorialState <= 10, has no quit); resumed, the
    // battle goes on to its end
    [Fact]
    public void Battle_PausedAndResumedTheBattleGoesOn()
    {
        Player player = Cleared();
        OpenFirstStage(player);
        // Once the stage is won its Hard level is shown first, so Normal is picked before
        // starting.
        TestGame.Do(player, "click m_NormalBtn", "wait 1", "click m_StartBtn", "wait 1", "click TeamCardSet_Dlg/m_OkBtn", "wait 5");   // the team kept
        string pause = TestGame.Do(player, "click m_PauseBtn", "wait 1");
        Assert.Contains("== GamePause_Dlg", pause);
        Assert.Contains("[m_ResumeBtn]", pause);
        Assert.DoesNotContain("[m_QuitBtn]", pause);
        // Once resumed, the pause dialog is gone from the screen.
        Assert.DoesNotContain("GamePause_Dlg", TestGame.Do(player, "click m_ResumeBtn", "wait 1"));
        Assert.Contains("[m_ChestBtn]", TestGame.Do(player, "click m_AutoBtn", "wait 40"));
        // The end screens are closed so the shared guest is home for the next test.
        TestGame.Do(player, "click m_ChestBtn", "wait 10", "click m_SkipBtn", "wait 5", "click m_HomeButton", "wait 5");
    }

    [Fact]
    public void Sweep_AClearedStageIsSweptForTheTicketsPriceInGold()
    {
        Player player = Cleared();
        string hard = OpenFirstStage(player);
        Assert.Contains("Hill Path (Hard)", hard);   // opened by the stage won, and shown first
        // Gold and level are read before the sweep, since its exp may raise the level and each
        // level adds 10 gold.
        int gold = PlayerInfomation.Instance.Gold, level = PlayerInfomation.Instance.Level;
        string swept = hard + TestGame.Do(player, "click m_NormalBtn", "wait 1", "click m_SweepBtn", "wait 3");
        Assert.Contains("\n  3/9\n", swept);   // the chapter's stars: one for each stage and difficulty won
        Assert.Contains("== SweepMatchEnd_Dlg", swept);
        Assert.Contains("Sweep 1", swept);
        Assert.Contains("Coin\n  ×100", swept);   // the sweep's reward: the stage's coin
        string home = TestGame.Do(player, "click SweepMatchEnd_Dlg/m_CloseBtn", "click m_CloseBtn", "click m_BackBtn", "wait 1");
        // With 40 gold and no level gained the home shows 30; with one level gained, 40.
        Assert.Contains("\n  " + (gold - 10 + 10 * (PlayerInfomation.Instance.Level - level)) + "\n", home);   // less the ticket's 10; 10 a level the sweep's exp gained
    }
}

// The campaign and sweep, their refusals: a stage whose stage before is not cleared stays locked, and the server stand-in
// refuses to sweep a stage not cleared with three stars.
public class JobsCampaignTests
{
    static Player s_Player;

    static Player Guest()
    {
        // A guest of its own, not shared with JobsBattleTests, so Hill Path stays uncleared.
        if (s_Player == null) s_Player = TestGame.AtHome("Oc" + System.Environment.ProcessId);
        return s_Player;
    }

    [Fact]
    public void Campaign_AStageIsLockedUntilTheOneBeforeIsCleared()
    {
        Player player = Guest();
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_PVE);
        // The second stage is clicked while the first is still uncleared.
        string screen = TestGame.Do(player, "wait 1", "click m_SmallPveItemList1", "wait 1");
        Assert.Contains("Clear Hill Path first.", screen);
        Assert.DoesNotContain("PveSmallMapDetailInfo_Dlg", screen);
        // The refusal popup and the lobby are closed so the next test starts in the town.
        TestGame.Do(player, "click m_OkBtn", "click m_BackBtn", "wait 1");
    }

    [Fact]
    public void Sweep_IsRefusedOnAStageNotCleared()
    {
        Player player = Guest();
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_PVE);
        string screen = TestGame.Do(player, "wait 1", "click m_SmallPveItemList0", "wait 1", "click m_SweepBtn", "wait 2");
        // The server's refusal reaches the client as this message.
        Assert.Contains("That no longer exists.", screen);
        Assert.DoesNotContain("SweepMatchEnd_Dlg", screen);
        TestGame.Do(player, "click m_OkBtn", "click m_CloseBtn", "click m_BackBtn", "wait 1");
    }
}

// Dungeons, Lost Island and the raid boss, their refusal: they open at a level a new guest has not
// reached (unlock.Basic), and the town's building says so.
public class JobsLockedModesTests
{
    static Player s_Player;

    static string Tap(int building)
    {
        // One new guest for all three modes, below every level they ask for, so each building
        // refuses.
        if (s_Player == null) s_Player = TestGame.AtHome("Ol" + System.Environment.ProcessId);
        TestGame.TapBuilding(building);
        // The screen is read before the popup's OK closes it, so the tip is in the text.
        string screen = TestGame.Do(s_Player, "wait 2");
        TestGame.Do(s_Player, "click m_OkBtn", "wait 1");
        return screen;
    }

    [Fact]
    public void Dungeons_AreLockedBelowLevel8()
    {
        Assert.Contains("Events open at level 8.", Tap(Panel_Top.SceneMain_ItemType_Dungeon));
    }

    [Fact]
    public void LostIsland_IsLockedBelowLevel15()
    {
        Assert.Contains("Lost Island opens at level 15.", Tap(Panel_Top.SceneMain_ItemType_Lostisland));
    }

    [Fact]
    public void RaidBoss_IsLockedBelowLevel17()
    {
        Assert.Contains("The raid boss opens at level 17.", Tap(Panel_Top.SceneMain_ItemType_RaidBoss));
    }
}

// The star chests: a chapter's stars (its stages won, as the server holds them) open its chests, each
// claimed once; a chest needing more stars cannot be claimed; the chapter won, its stages still open.
public class JobsStarRewardTests
{
    [Fact]
    public void StarReward_IsClaimedWhenTheChapterHasTheStars()
    {
        string name = "Os" + System.Environment.ProcessId;
        Player player = TestGame.AtHome(name);
        server::Player account = server::World.ByNickname(name);
        // The change is made on the server inside the guest's session and sent to the client; the
        // wait below lets the client take it in before the building is tapped.
        server::Session.Push(account, s =>
        {
            // Three stars for each of the chapter's three stages.
            foreach (int map in new[] { 10101, 10102, 10103 }) account.MapStars[map] = 3;
            s.Send(server::ProtocolGame_METHOD.uMethodID_SendMapStarInfo, o => server::mapIntInt.Write(o, account.MapStars));
            s.Send(server::ProtocolGame_METHOD.uMethodID_UpdateUserMission, o => { o.WriteInt(10103); server::EMapType.Write(o, new server::EMapType(1)); });
        });
        TestGame.Do(player, "wait 1");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_PVE);
        string chest = TestGame.Do(player, "wait 1", "click m_BtnList0", "wait 1");
        Assert.Contains("== MapStarReward_Dlg\n  Claim your star reward.\n  [m_RightBtn]\n", chest);
        Assert.Contains("×100", chest);
        string claimed = TestGame.Do(player, "click m_RightBtn", "wait 2");
        Assert.Contains("\n  600\n", claimed);   // 500 coin and the chest's 100
        Assert.Contains("3/9", claimed);
        // A second claim of the same chest is refused.
        Assert.Contains("You have claimed this reward.", TestGame.Do(player, "click m_BtnList0", "wait 1"));
        string locked = TestGame.Do(player, "click m_BGBackBtn", "click m_BtnList1", "wait 1");
        Assert.Contains("Collect 6 stars to claim this reward.", locked);
        Assert.Contains("[m_RightBtn] (disabled)", locked);
        // the chapter's last stage won, its stages still open: Orc Fort leads on to the next chapter's first stage
        Assert.Contains("== PveSmallMapDetailInfo_Dlg", TestGame.Do(player, "click m_BGBackBtn", "click m_SmallPveItemList0", "wait 1"));
        TestGame.Do(player, "click PveSmallMapDetailInfo_Dlg/m_CloseBtn", "click m_BackBtn", "wait 1");
    }
}

// Dungeons, Lost Island and the raid boss once the character has the level (raised on the server).
public class JobsModesTests
{
    static Player s_Player;
    /// <summary>
    /// Built once so the client login and the server lookups use the same name.
    /// </summary>
    static string s_Name = "Om" + System.Environment.ProcessId;

    static Player AtLevel(int level)
    {
        if (s_Player == null) s_Player = TestGame.AtHome(s_Name);
        server::Player account = server::World.ByNickname(s_Name);
        // The level is only raised, never lowered, so a test asking for 8 after one that asked for
        // 17 keeps 17.
        server::Session.Push(account, s => { if (account.Level < level) account.Level = level; s.SendExp(); });
        // The wait lets the client receive the new level before the next tap.
        TestGame.Do(s_Player, "wait 1");
        return s_Player;
    }

    // on the team dialog, picks the first hero of the list (named after its level, which the tests here raise) and confirms
    static void PickHero(Player player, string team)
    {
        // The first match is the first hero listed; only items ending in I00 match.
        TestGame.Do(player, "click " + System.Text.RegularExpressions.Regex.Match(team, @"\[(R\d+_E\d+_L\d+_I00)\]").Groups[1].Value, "click TeamCardSet_Dlg/m_OkBtn");
    }

    // the dungeons open today (mapswitch) come first; the first one's stage is played with the AI to its end
    [Fact]
    public void Dungeons_ListTheOpenOnesAndOneStartsItsBattle()
    {
        Player player = AtLevel(8);
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Dungeon);
        string list = TestGame.Do(player, "wait 2");
        Assert.Contains("== HomeDungeon_Panel", list);
        Assert.Contains("Exp Dungeon", list);
        Assert.Contains("Gold Dungeon", list);
        string detail = TestGame.Do(player, "click 1_00_00/m_GoBtn", "wait 2");
        Assert.Contains("== DungeonDetailInfo_Dlg", detail);
        // Three attempts a day; the battle played below uses one, leaving 2/3.
        Assert.Contains("Attempts today: 3/3", detail);
        PickHero(player, TestGame.Do(player, "click m_StartBtn", "wait 1"));
        Assert.Contains("== Ingame_Panel", TestGame.Until(player, "== Ingame_Panel", "click m_CancelBtn"));
        TestGame.Until(player, "[m_ChestBtn]", "wait 2", "click m_AutoBtn");
        Assert.Contains("+6 XP", TestGame.Until(player, "== MatchEnd_Dlg", "click m_ChestBtn"));
        string home = TestGame.Until(player, "== Home_Panel", "wait 3", "click m_SkipBtn", "wait 3", "click m_HomeButton");
        Assert.Contains("26/", home);   // the stage's 6 energy of the 32 a new character has
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Dungeon);
        TestGame.Do(player, "wait 2");
        Assert.Contains("Attempts today: 2/3", TestGame.Do(player, "click 1_00_00/m_GoBtn", "wait 2"));   // the dungeon's attempt used
        TestGame.Do(player, "click DungeonDetailInfo_Dlg/m_CloseBtn", "click m_BackBtn", "wait 1");
    }

    // a dungeon not open today (listed after the open ones, "2_" items, from the server's next openings) stays shut
    [Fact]
    public void Dungeons_OneNotOpenTodayIsRefused()
    {
        Player player = AtLevel(8);
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Dungeon);
        string list = TestGame.Do(player, "wait 2");
        if (!list.Contains("[2_00/m_GoBtn]"))
        {
            Assert.Equal(System.DayOfWeek.Sunday, System.DateTime.UtcNow.DayOfWeek);   // mapswitch opens both on Sundays
            TestGame.Do(player, "click m_BackBtn", "wait 1");
            return;
        }
        string refused = TestGame.Do(player, "click 2_00/m_GoBtn", "wait 2");
        Assert.Contains("This stage opens at level 8.", refused);   // the game's lock tip names the map's first condition
        Assert.DoesNotContain("DungeonDetailInfo_Dlg", refused);
        TestGame.Do(player, "click m_OkBtn", "click m_BackBtn", "wait 1");
    }

    // the boss of now with its health; the battle with the AI kills it, BossEnd_Dlg shows the health taken off, its
    // reward is mailed, and the boss list has the next boss and the character first on the damage leaderboards; no
    // attack is left after, and one more is bought
    [Fact]
    public void RaidBoss_IsAttackedInBattleAndItsHealthTakenOff()
    {
        Player player = AtLevel(17);
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_RaidBoss);
        // Waits until the panel shows no damage dealt yet.
        string info = TestGame.Until(player, "Damage: 0", "wait 1");
        Assert.Contains("== BossInfo_Panel", info);
        Assert.Contains("[ffcc33]700[-]/700", info);   // the boss card's HP (card.General)
        Assert.Contains("My rank: 0", info);
        Assert.Contains("Total damage:", TestGame.Do(player, "click m_RankButton", "wait 2"));   // the boss damage board, no one on it yet: the own row
        TestGame.Do(player, "click m_CloseBtn", "wait 1");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_RaidBoss);
        info = TestGame.Until(player, "Damage: 0", "wait 1");
        // Which boss is up comes from the server; the name read here is used to check the mail,
        // the drop and the next boss.
        string boss = info.Contains("Dragon") ? "Dragon" : "Titan";
        PickHero(player, TestGame.Do(player, "click m_EngageBtn1", "wait 1"));
        Assert.Contains("== Ingame_Panel", TestGame.Until(player, "== Ingame_Panel", "wait 1"));
        string end = TestGame.Until(player, "== BossEnd_Dlg", "wait 2", "click m_AutoBtn");
        // The whole 700 HP taken off.
        Assert.Contains("\n  700\n", end);
        TestGame.Until(player, "== Home_Panel", "click m_OkButton");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Mail);
        Assert.Contains("You fought " + boss + " and dealt 700 damage.", TestGame.Do(player, "wait 1"));   // the killer's reward, mailed
        Assert.Contains(PlayerInfomation.Instance.Mails.Values, m => m.itemVec.Count == 1 && ((SItemInfo)m.itemVec[0]).ID == (boss == "Dragon" ? 3001001 : 3002001));   // the boss's first drop
        TestGame.Do(player, "click HomeMail_Dlg/m_CloseBtn", "wait 1");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_RaidBoss);
        // The panel now holds the 700 dealt.
        info = TestGame.Until(player, "Damage: 700", "wait 1");
        Assert.DoesNotContain(boss, info);   // the next boss
        Assert.Contains("My rank: 1", info);
        string board = TestGame.Do(player, "click m_RankButton", "wait 2");   // the boss damage board
        Assert.Contains("== LeaderBoard_Panel", board);
        Assert.Contains(s_Name, board);
        Assert.Contains("[m_BossHurtsBtn] (on)", board);
        TestGame.Do(player, "click m_CloseBtn", "wait 1");
        // 30 gold, so the 20-gold purchase leaves the 10 checked below.
        server::World.Change(s_Name, p => p.Gold = 30);
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_RaidBoss);
        TestGame.Until(player, "Damage: 700", "wait 1");
        string refused = TestGame.Do(player, "click m_EngageBtn1", "wait 1");
        Assert.Contains("Buy more raid boss battles for 20 gold?", refused);   // the day's attack used: buying more is offered instead (conversionnum.change Type 3)
        Assert.DoesNotContain("TeamCardSet_Dlg", refused);
        Assert.Contains("Success.", TestGame.Do(player, "click Popup_Dlg/m_OkBtn", "wait 1"));
        // The one attack just bought.
        Assert.Equal(1, PlayerInfomation.Instance.BossLeftNum);
        Assert.Equal(10, PlayerInfomation.Instance.Gold);
        TestGame.Do(player, "click m_OkBtn", "click m_backBtn", "wait 1");
    }

    // the island's stage reached and its enemies; the attack deck (the four level-1 heroes held) wins the stage with the
    // AI, the island moves on a stage and pays its honor; a reset (VIP 1) brings it back to the first
    [Fact]
    public void LostIsland_AStageIsWonWithTheAttackDeckAndTheIslandReset()
    {
        Player player = AtLevel(15);
        server::Player account = server::World.ByNickname(s_Name);
        server::Session.Push(account, s => { account.Grant(1005001, 1); s.SendBag(); });   // a hero got after login too (Zed)
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Lostisland);
        Assert.Contains("Lost Island 1\n  0\n", TestGame.Until(player, "== HomeLostIsLand_Panel", "wait 1"));   // its stage and honor
        string enemies = TestGame.Do(player, "click m_AttackBtn", "wait 1");
        Assert.Contains("== LostIslandDetailInfo_Dlg", enemies);
        Assert.Contains("Goblin", enemies);
        Assert.Contains("Orc", enemies);
        string team = TestGame.Do(player, "click LostIslandDetailInfo_Dlg/m_AttackBtn", "wait 1");
        Assert.Contains("× 3", team);   // the hero's island battles left
        Assert.DoesNotContain("× 0", team);
        // Every hero listed is clicked into the attack deck, not only the first.
        foreach (System.Text.RegularExpressions.Match hero in System.Text.RegularExpressions.Regex.Matches(team, @"\[(R\d+_E\d+_L\d+_I\d+)\]")) TestGame.Do(player, "click " + hero.Groups[1].Value);
        TestGame.Do(player, "click TeamCardSet_Dlg/m_OkBtn");
        Assert.Contains("== Ingame_Panel", TestGame.Until(player, "== Ingame_Panel", "wait 1"));
        Assert.Contains("Honor", TestGame.Until(player, "×300", "wait 2", "click m_AutoBtn"));
        string home = TestGame.Do(player, "click m_OkButton", "wait 2", "click m_OkButton", "wait 5");
        if (!home.Contains("== HomeLostIsLand_Panel"))   // back home first when the level raised has unlocked something
        {
            TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Lostisland);
            home = TestGame.Until(player, "== HomeLostIsLand_Panel", "wait 1");
        }
        // One stage won: stage 2, and the 300 honor the battle paid.
        Assert.Contains("Lost Island 2\n  300\n", home);
        server::Session.Push(account, s =>
        {
            // VIP 1 is set on the server and sent to the client before the reset is asked for.
            account.VipLevel = 1;
            s.Send(server::ProtocolGame_METHOD.uMethodID_UpdateVIPInfo, o => server::SVipInfo.Write(o, new server::SVipInfo { vipLevel = 1 }));
        });
        // The VIP change brings up VipUpgrade_Dlg, which is closed before the reset is pressed.
        Assert.Contains("A Lost Island reset costs", TestGame.Do(player, "wait 1", "click VipUpgrade_Dlg/m_CloseBtn", "click m_ResetBtn", "wait 1"));
        // The reset takes the island back to stage 1 while the 300 honor stays.
        Assert.Contains("Lost Island 1\n  300\n", TestGame.Do(player, "click m_OkBtn", "wait 2"));
        TestGame.Do(player, "click m_OkBtn", "click m_BackBtn", "wait 2");
    }
}
