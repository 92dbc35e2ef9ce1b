extern alias server;
using Xunit;

// Jobs 48, 20, 21 (battle, PvE campaign, sweep): a new guest taps the campaign building of the town, picks a stage of
// the first chapter, sets the team and plays the battle with the AI to the match end screen.
public class JobsBattleTests
{
    // The town's buildings are 3D colliders the lobby camera ray-casts (LobbyMainCamera.OnGUITouchClick); the player
    // has no such touch, so the test does what a tap on the building does.
    static string Tap(Player player, int building)
    {
        MenuObject.Instance.On_LobbyMainCameraClick(building);
        return TestGame.Do(player, "wait 1");
    }

    static string OpenFirstStage(Player player)
    {
        Tap(player, Panel_Top.SceneMain_ItemType_PVE);
        return TestGame.Do(player, "click m_SmallPveItemList0", "wait 1");
    }

    static Player s_Player;
    static string s_Stage, s_Battle, s_Won, s_End, s_Home;

    // a new guest who has played the first stage with the AI, and the screens on the way
    static Player Cleared()
    {
        if (s_Player != null) return s_Player;
        Player player = TestGame.AtHome("Ob" + System.Environment.ProcessId);
        s_Stage = OpenFirstStage(player);
        TestGame.Do(player, "click m_StartBtn", "wait 1", "click m_SkipBtn", "wait 1", "click R99_E100_L99_I00", "click TeamCardSet_Dlg/m_OkBtn");
        s_Battle = TestGame.Do(player, "click m_CancelBtn", "wait 5");
        s_Won = TestGame.Do(player, "click m_AutoBtn", "wait 40");
        s_End = TestGame.Do(player, "click m_ChestBtn", "wait 10", "click m_SkipBtn", "wait 5");
        s_Home = TestGame.Do(player, "click m_HomeButton", "wait 5");
        return s_Player = player;
    }

    [Fact]
    public void Battle_AStageBattleWithTheAIRunsToTheMatchEndAndBackHome()
    {
        Cleared();
        Assert.Contains("== PveSmallMapDetailInfo_Dlg", s_Stage);
        Assert.Contains("Hill Path", s_Stage);
        Assert.Contains("Hope cost: [hope] 5", s_Stage);
        Assert.Contains("== Ingame_Panel", s_Battle);
        Assert.Contains("[m_ChestBtn]", s_Won);   // won: the chest
        Assert.Contains("== MatchEnd_Dlg", s_End);
        Assert.Contains("+5 XP", s_End);
        Assert.Contains("Ares", s_End);   // the first-clear reward
        Assert.Contains("== Home_Panel", s_Home);
        Assert.Contains("27/32", s_Home);   // the stage's 5 energy
        Assert.Contains("30", s_Home);   // 10 gold and the first clear's 20
    }

    // pause shows GamePause_Dlg (a guest still in the tutorial steps, TutorialState <= 10, has no quit); resumed, the
    // battle goes on to its end
    [Fact]
    public void Battle_PausedAndResumedTheBattleGoesOn()
    {
        Player player = Cleared();
        OpenFirstStage(player);
        TestGame.Do(player, "click m_StartBtn", "wait 1", "click R99_E100_L99_I00", "click TeamCardSet_Dlg/m_OkBtn", "click m_CancelBtn", "wait 5");
        string pause = TestGame.Do(player, "click m_PauseBtn", "wait 1");
        Assert.Contains("== GamePause_Dlg", pause);
        Assert.Contains("[m_ResumeBtn]", pause);
        Assert.DoesNotContain("[m_QuitBtn]", pause);
        Assert.DoesNotContain("GamePause_Dlg", TestGame.Do(player, "click m_ResumeBtn", "wait 1"));
        Assert.Contains("[m_ChestBtn]", TestGame.Do(player, "click m_AutoBtn", "wait 40"));
        TestGame.Do(player, "click m_ChestBtn", "wait 10", "click m_SkipBtn", "wait 5", "click m_HomeButton", "wait 5");
    }

    [Fact]
    public void Sweep_AClearedStageIsSweptForTheTicketsPriceInGold()
    {
        Player player = Cleared();
        string swept = OpenFirstStage(player) + TestGame.Do(player, "click m_SweepBtn", "wait 3");
        Assert.Contains("\n  1/9\n", swept);   // the chapter's stars: one for each stage and difficulty won
        Assert.Contains("== SweepMatchEnd_Dlg", swept);
        Assert.Contains("Sweep titie: 1", swept);
        string home = TestGame.Do(player, "click SweepMatchEnd_Dlg/m_CloseBtn", "click m_CloseBtn", "click m_BackBtn", "wait 1");
        Assert.Contains("\n  20\n", home);   // 30 gold less the ticket's 10
    }
}

// Jobs 20 and 21, their refusals: a stage whose stage before is not cleared stays locked, and the server stand-in
// refuses to sweep a stage not cleared with three stars.
public class JobsCampaignTests
{
    static Player s_Player;

    static Player Guest()
    {
        if (s_Player == null) s_Player = TestGame.AtHome("Oc" + System.Environment.ProcessId);
        return s_Player;
    }

    [Fact]
    public void Campaign_AStageIsLockedUntilTheOneBeforeIsCleared()
    {
        Player player = Guest();
        MenuObject.Instance.On_LobbyMainCameraClick(Panel_Top.SceneMain_ItemType_PVE);
        string screen = TestGame.Do(player, "wait 1", "click m_SmallPveItemList1", "wait 1");
        Assert.Contains("Tip lock normal map: Hill Path", screen);
        Assert.DoesNotContain("PveSmallMapDetailInfo_Dlg", screen);
        TestGame.Do(player, "click m_OkBtn", "click m_BackBtn", "wait 1");
    }

    [Fact]
    public void Sweep_IsRefusedOnAStageNotCleared()
    {
        Player player = Guest();
        MenuObject.Instance.On_LobbyMainCameraClick(Panel_Top.SceneMain_ItemType_PVE);
        string screen = TestGame.Do(player, "wait 1", "click m_SmallPveItemList0", "wait 1", "click m_SweepBtn", "wait 2");
        Assert.Contains("That no longer exists.", screen);
        Assert.DoesNotContain("SweepMatchEnd_Dlg", screen);
        TestGame.Do(player, "click m_OkBtn", "click m_CloseBtn", "click m_BackBtn", "wait 1");
    }
}

// Jobs 22, 23, 24, their refusal so far: dungeons, Lost Island and the raid boss open at a level a new guest has not
// reached (unlock.Basic), and the town's building says so.
public class JobsLockedModesTests
{
    static Player s_Player;

    static string Tap(int building)
    {
        if (s_Player == null) s_Player = TestGame.AtHome("Ol" + System.Environment.ProcessId);
        MenuObject.Instance.On_LobbyMainCameraClick(building);
        string screen = TestGame.Do(s_Player, "wait 2");
        TestGame.Do(s_Player, "click m_OkBtn", "wait 1");
        return screen;
    }

    // the dungeons open today (mapswitch) come first; the first one's stage is played with the AI to its end
    [Fact]
    public void Dungeons_ListTheOpenOnesAndOneStartsItsBattle()
    {
        Player player = AtLevel(8);
        MenuObject.Instance.On_LobbyMainCameraClick(Panel_Top.SceneMain_ItemType_Dungeon);
        string list = TestGame.Do(player, "wait 2");
        Assert.Contains("== HomeDungeon_Panel", list);
        Assert.Contains("Exp Dungeon", list);
        Assert.Contains("Gold Dungeon", list);
        string detail = TestGame.Do(player, "click 1_00_00/m_GoBtn", "wait 2");
        Assert.Contains("== DungeonDetailInfo_Dlg", detail);
        Assert.Contains("Pve attack num: 3/3", detail);
        TestGame.Do(player, "click m_StartBtn", "wait 1", "click R99_E100_L99_I00", "click TeamCardSet_Dlg/m_OkBtn");
        Assert.Contains("== Ingame_Panel", TestGame.Until(player, "== Ingame_Panel", "click m_CancelBtn"));
        TestGame.Until(player, "[m_ChestBtn]", "wait 2", "click m_AutoBtn");
        Assert.Contains("+6 XP", TestGame.Until(player, "== MatchEnd_Dlg", "click m_ChestBtn"));
        string home = TestGame.Until(player, "== Home_Panel", "wait 3", "click m_SkipBtn", "wait 3", "click m_HomeButton");
        Assert.Contains("26/46", home);   // the stage's 6 energy, of level 8's 46
    }
}
