extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;

// The home screen and top bar, the VIP screen with its recharge list, and the purchases with gold (touchstone,
// hope), as a player does them from the home screen. One guest for the class; each test ends at home.
public class JobsHomeTests
{
    /// <summary>
    /// Shared by every test in the class. s_Logins numbers the guests, so "HomeJobs" + s_Logins is
    /// always the nickname of the guest Home() made last.
    /// </summary>
    static Player s_Player;
    static int s_Logins;

    /// <summary>
    /// Makes the class's guest once and waits for its name on the home screen. After s_Player is
    /// reset to null, the next call makes a new guest with the next number.
    /// </summary>
    static Player Home()
    {
        if (s_Player == null)
        {
            // The counter is raised before use, so the first guest is HomeJobs1.
            s_Player = TestGame.AtHome("HomeJobs" + ++s_Logins);
            TestGame.Until(s_Player, "HomeJobs" + s_Logins);   // the home screen filled in
        }
        return s_Player;
    }

    // The home screen and the top bar show the player; a top-bar tab opens its screen and back returns home.
    [Fact]
    public void HomeAndTopBarShowThePlayerAndOpenTheirScreens()
    {
        Player player = Home();
        string home = TestGame.Until(player, "HomeJobs" + s_Logins);
        Assert.Contains("== Home_Panel", home);
        Assert.Contains("== TopUI_Dlg", home);
        Assert.Contains("HomeJobs" + s_Logins, home);
        Assert.Contains("Lv.1", home);
        Assert.Contains(PlayerInfomation.Instance.Energy + "/" + PlayerInfomation.Instance.EnergyMax, home);
        // The carriage returns are dropped so the "\n" can match. The two leading spaces and the
        // newline make the whole line equal the coin, so a coin of 500 cannot match a line showing
        // 1500.
        Assert.Contains("  " + PlayerInfomation.Instance.Coin + "\n", home.Replace("\r", ""));
        Assert.Contains("== HomeRoleLobby_Panel", TestGame.Until(player, "== HomeRoleLobby_Panel", "click m_HeroCB"));
        Assert.Contains("== Home_Panel", TestGame.Until(player, "== Home_Panel", "click HomeRoleLobby_Panel/m_BackBtn"));
    }

    // The VIP screen shows the progress, the recharge list of charge.android and, paged, the privileges;
    // a purchase goes to the billing stand-in, which leaves it unpaid: no gold, no success message. A recharge paid
    // elsewhere raises the VIP level: VipUpgrade_Dlg lists the new privileges.
    [Fact]
    public void VipScreenShowsProgressRechargeListAndPrivilegesAndAPurchaseStaysUnpaid()
    {
        Player player = Home();
        // Waits for the buy button under item 5, so the recharge list has filled before it is
        // read.
        string vip = TestGame.Until(player, "[5/m_BuyButton]", "click m_RechargeBtn");
        // At VIP 0 the bar stands at 0 of 100. The 100 recharged further down is exactly the
        // amount shown as still needed.
        Assert.Contains("0/100", vip);
        Assert.Contains("100 more gold to the next VIP level", vip);
        Assert.Contains("60 gold", vip);
        Assert.Contains("$0.99", vip);
        // The gold is read before the click and compared after the wait, which gives any reply two
        // seconds to arrive.
        int gold = PlayerInfomation.Instance.Gold;
        string bought = TestGame.Do(player, "click 3/m_BuyButton", "wait 2");
        Assert.Equal(gold, PlayerInfomation.Instance.Gold);
        Assert.DoesNotContain("Popup", bought);
        string privileges = TestGame.Do(player, "click m_PrivilegeBtn");
        Assert.Contains("Hope purchases: 3", privileges);
        // The first privilege page has no left button. It appears only after paging right.
        Assert.DoesNotContain("[m_LeftBtn]", privileges);
        Assert.Contains("[m_LeftBtn]", TestGame.Do(player, "click m_RightBtn"));
        Assert.Contains("== Home_Panel", TestGame.Until(player, "== Home_Panel", "click m_BackBtn"));
        // The nickname must be the current guest's, which Home() keeps in step with s_Logins.
        server::Session.Recharge(server::World.ByNickname("HomeJobs" + s_Logins), 100);   // paid elsewhere: only a test pays
        Assert.Contains("Lost Island resets: 1", TestGame.Until(player, "Lost Island resets: 1"));   // VipUpgrade_Dlg, VIP 1's privileges
        Assert.DoesNotContain("== VipUpgrade_Dlg", TestGame.Do(player, "click VipUpgrade_Dlg/m_CloseBtn", "wait 1"));
    }

    // The level-up and online reward lists the server sends after login reach the player model,
    // each level reward still to reach at level 1 and each online reward still to earn.
    [Fact]
    public void LevelUpAndOnlineRewardListsReachThePlayerModel()
    {
        Home();
        Assert.Equal(new[] { 5, 10, 15 }, new System.Collections.Generic.List<int>(PlayerInfomation.Instance.LevelupReward.Keys).ToArray());
        foreach (SLevelupReward reward in PlayerInfomation.Instance.LevelupReward.Values)
            Assert.Equal(ERewardStatus.eRewardStatus_Not_Finish, reward.LevelupRewardInfo.flag);
        Assert.Equal(3, PlayerInfomation.Instance.OnlineRewardInfo.rewardinfo.Count);
        Assert.False(PlayerInfomation.Instance.OnlineRewardInfo.rewardinfo[1].OnlineOneRewardInfoSimple.getflag);
    }

    // The touchstone turns 10 gold into 1000 coin; hope is bought back for 20 gold through the VIP helper's
    // confirmation.
    [Fact]
    public void TouchstoneTurnsGoldIntoCoinAndHopeIsBoughtBack()
    {
        Player player = Home();
        string dialog = TestGame.Until(player, "Exchanges today", "click m_TouchStoneBtn");
        Assert.Contains("[gold]10", dialog);
        Assert.Contains("[coin]1000", dialog);
        Assert.Contains("Exchanges today: 3/3", dialog);
        int coin = PlayerInfomation.Instance.Coin;
        string exchanged = TestGame.Until(player, "gold became", "click m_Exchange01");
        Assert.Contains("10 gold became 1000 coin.", exchanged);
        Assert.Contains("Exchanges today: 2/3", exchanged);
        Assert.Contains("  " + (coin + 1000) + "\n", exchanged.Replace("\r", ""));
        TestGame.Do(player, "click m_closeBtn", "wait 1");

        // Setting the gold to 30 makes the result independent of the earlier exchange: 30 less the
        // 20 for hope leaves 10.
        server::World.Change("HomeJobs" + s_Logins, p => p.Gold = 30);
        // Gives the changed gold time to reach the client before the hope popup reads it.
        TestGame.Do(player, "wait 1");
        // The hope purchase adds EnergyMax to the energy. For example, 25 energy with a maximum of
        // 30 should show "55/30".
        int energy = PlayerInfomation.Instance.Energy;
        Assert.Contains("Buy hope for 20 gold? Purchases left today: 2.", TestGame.Until(player, "== Popup_Dlg", "click m_AddHopeBtn"));   // conversionnum.change Type 0
        string hope = TestGame.Until(player, (energy + PlayerInfomation.Instance.EnergyMax) + "/", "click m_OkBtn");
        Assert.Contains((energy + PlayerInfomation.Instance.EnergyMax) + "/" + PlayerInfomation.Instance.EnergyMax, hope);
        Assert.Equal(10, PlayerInfomation.Instance.Gold);
    }

    // The touchstone, refused: without enough gold the server refuses and the screen says so; the coin stays (a guest of its own).
    [Fact]
    public void TouchstoneIsRefusedWithoutEnoughGold()
    {
        // Drops the shared guest. This test plays another character, so the next Home() call logs
        // in a fresh HomeJobs guest.
        s_Player = null;
        Player player = TestGame.AtHome("PoorJobs");
        TestGame.Until(player, "PoorJobs");
        string screen = TestGame.Until(player, "Exchanges today", "click m_TouchStoneBtn");
        // Each exchange costs 10 gold and three are allowed a day, so at most three tries are
        // needed. The loop stops as soon as the refusal shows.
        for (int i = 0; i < 3 && !screen.Contains("Not enough gold."); ++i) screen = TestGame.Until(player, "Not enough gold.", "click m_Exchange01");
        Assert.Contains("Not enough gold.", screen);
        Assert.Equal(0, PlayerInfomation.Instance.Gold);
        int coin = PlayerInfomation.Instance.Coin;
        // One more exchange after the refusal, to show that a refused exchange leaves the coin as
        // it was.
        TestGame.Do(player, "click m_CancelBtn", "click m_Exchange01", "wait 2");
        Assert.Equal(coin, PlayerInfomation.Instance.Coin);
        TestGame.Do(player, "click m_CancelBtn", "click m_closeBtn", "wait 1");
    }
}

// The first won stage's exp crosses the level (playerlevel.level: 5 at level 1) and raises
// it on the server; after the match end (and its first-clear card) OK opens LevelUp_Dlg with the old and new level and hope.
public class JobsHomeTestsLevelUp
{
    [Fact]
    public void AWonStagesExpRaisesTheLevelAndLevelUpDlgShowsIt()
    {
        Player player = TestGame.AtHome("LevelUp34");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_PVE);
        TestGame.Do(player, "wait 1", "click m_SmallPveItemList0", "wait 1", "click m_StartBtn", "wait 1", "click m_SkipBtn", "wait 1",
            "click R99_E100_L99_I00", "click TeamCardSet_Dlg/m_OkBtn", "click m_CancelBtn", "wait 5");
        TestGame.Until(player, "[m_ChestBtn]", "click m_AutoBtn");
        // The dialog is collected after the chest is opened and the skip has run.
        Assert.Contains("4/5", TestGame.Do(player, "click m_ChestBtn", "wait 10", "click m_SkipBtn", "wait 5"));
        // MatchEnd_Dlg's OK is pressed twice. The first-clear NewCard_Dlg sits between the two
        // presses, and only the second opens LevelUp_Dlg.
        string up = TestGame.Until(player, "== LevelUp_Dlg", "click MatchEnd_Dlg/m_OkButton", "wait 3", "click NewCard_Dlg/m_CloseBtn", "wait 1", "click MatchEnd_Dlg/m_OkButton");
        // Compares the whole block line by line, so its labels must stay in this order.
        Assert.Contains("== LevelUp_Dlg\n  Lv.1\n  27\n  32\n  Lv.2\n  34\n  34\n", up.Replace("\r", ""));
    }
}

// The More menu on the top bar, the options kept in the PlayerPrefs file, the
// support links handed to the system browser, the notifications the server may push (kept with the character), and quit.
public class JobsHomeTestsOptions
{
    [Fact]
    public void OptionsAreKeptInPlayerPrefsSupportOpensLinksAndQuitEnds()
    {
        Player player = TestGame.AtHome("OptionJobs");
        TestGame.Until(player, "OptionJobs");
        string options = TestGame.Until(player, "== Options_Dlg", "click m_RightMainBtn", "click m_OptionsBtn");
        Assert.Contains("[m_SoundCheckBox] (on)", options);
        Assert.Contains("[m_SoundCheckBox] (off)", TestGame.Do(player, "click m_SoundCheckBox"));
        Assert.DoesNotContain("== Options_Dlg", TestGame.Do(player, "click m_OKBtn", "wait 1"));

        // kept in the PlayerPrefs file the next start reads, and read back when the options open again
        string prefs = System.IO.File.ReadAllText(System.Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS"));
        // The stored int is the inverse of the checkbox. Sound shown off is stored as 1, and music
        // shown on is stored as 0.
        Assert.Contains("\"SoundOnOff\":\"i:1\"", prefs);
        Assert.Contains("\"MusicOnOff\":\"i:0\"", prefs);
        options = TestGame.Until(player, "== Options_Dlg", "click m_RightMainBtn", "click m_OptionsBtn");
        Assert.Contains("[m_SoundCheckBox] (off)", options);
        Assert.Contains("[m_MusicCheckBox] (on)", options);
        TestGame.Do(player, "click m_OKBtn", "wait 1");

        string support = TestGame.Until(player, "== Support_Dlg", "click m_SupportBtn");
        Assert.Contains("Forums: [-]http://forums.game.example", support);
        TestGame.Do(player, "click m_ForumsBtn");
        // Only the last opened URL is checked, so links opened earlier in the same process do not
        // matter.
        Assert.Equal("http://forums.game.example", Application.OpenedURLs[Application.OpenedURLs.Count - 1]);
        TestGame.Do(player, "click m_CloseBtn", "wait 1");

        // The list is set on the client before pushing. The server must then hold the same values
        // in the same order.
        PlayerInfomation.Instance.NotificationVec = new vectorInt { 1, 3 };   // as the login's UpdatePushNotificationNum leaves them
        Assert.Contains("Success.", TestGame.Until(player, "Success.", "click m_PushBtn", "wait 1", "click Push_Dlg/m_OkBtn"));
        Assert.Equal(new[] { 1, 3 }, server::World.ByNickname("OptionJobs").Pushes.Cast<int>());
        TestGame.Do(player, "click m_OkBtn", "wait 1");

        // Quit is cancelled once and then confirmed. Only the confirmation sets QuitRequested, so
        // it has to be the test's last step.
        Assert.Contains("Quit the game?", TestGame.Until(player, "== Quit_Dlg", "click m_QuitBtn"));
        Assert.DoesNotContain("== Quit_Dlg", TestGame.Do(player, "click Quit_Dlg/m_CancelBtn", "wait 1"));
        TestGame.Until(player, "Quit the game?", "click m_QuitBtn");
        TestGame.Do(player, "click Quit_Dlg/m_OkBtn");
        Assert.True(Engine.QuitRequested);
    }
}
