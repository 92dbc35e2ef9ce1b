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

    [Fact]
    public void Battle_AStageBattleWithTheAIRunsToTheMatchEndAndBackHome()
    {
        Player player = TestGame.AtHome("Ob" + System.Environment.ProcessId);
        string stage = OpenFirstStage(player);
        Assert.Contains("== PveSmallMapDetailInfo_Dlg", stage);
        Assert.Contains("Hill Path", stage);
        Assert.Contains("Hope cost: [hope] 5", stage);
        TestGame.Do(player, "click m_StartBtn", "wait 1", "click m_SkipBtn", "wait 1", "click R99_E100_L99_I00", "click TeamCardSet_Dlg/m_OkBtn");
        string battle = TestGame.Do(player, "click m_CancelBtn", "wait 5");
        Assert.Contains("== Ingame_Panel", battle);
        Assert.Contains("[m_ChestBtn]", TestGame.Do(player, "click m_AutoBtn", "wait 40"));   // won: the chest
        string end = TestGame.Do(player, "click m_ChestBtn", "wait 10", "click m_SkipBtn", "wait 5");
        Assert.Contains("== MatchEnd_Dlg", end);
        Assert.Contains("+5 XP", end);
        Assert.Contains("Ares", end);
        string home = TestGame.Do(player, "click m_HomeButton", "wait 5");
        Assert.Contains("== Home_Panel", home);
        Assert.Contains("27/32", home);   // the stage's 5 energy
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

    [Fact]
    public void Dungeons_AreLockedBelowLevel8()
    {
        Assert.Contains("Tip lock event map for level: 8", Tap(Panel_Top.SceneMain_ItemType_Dungeon));
    }

    [Fact]
    public void LostIsland_IsLockedBelowLevel15()
    {
        Assert.Contains("Tip lock lost island for level: 15", Tap(Panel_Top.SceneMain_ItemType_Lostisland));
    }

    [Fact]
    public void RaidBoss_IsLockedBelowLevel17()
    {
        Assert.Contains("Tip lock boss map for level: 17", Tap(Panel_Top.SceneMain_ItemType_RaidBoss));
    }
}
