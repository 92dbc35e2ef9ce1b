extern alias server;
using System.Linq;
using Xunit;

// Equipment, the backpack, teams and hired cards, each through the
// player and the server stand-in from a new guest on the home screen.
public class JobsEquipmentTests
{
    // The backpack lists what the account holds; selling a stack pays its price (20 a small exp potion)
    // times the count in coin.
    [Fact]
    public void BackpackSellsAnItemForCoin()
    {
        Player player = TestGame.AtHome("Nbag1234");
        server::Player account = server::World.ByNickname("Nbag1234");
        server::Session.Grant(account, 21001, 3);
        // The count is read rather than taken as 3, since the new guest may already hold some of
        // the potion.
        int count = account.Items.First(x => x.ID == 21001).count;
        // This is the coin before the sale, for the total after it.
        uint coin = account.Coin;
        string screen = TestGame.Do(player, "click m_BackpackCB", "wait 2");
        Assert.Contains("== HomeBag_Panel", screen);
        Assert.Contains("Small Exp Potion", screen);
        Assert.Contains("Owned: " + count, screen);
        Assert.Contains("Sells for " + count * 20, screen);
        screen = TestGame.Do(player, "click m_SellBtn", "wait 1", "click Popup_Dlg/m_OkBtn", "wait 2");
        Assert.Contains((coin + count * 20).ToString(), screen);
        Assert.DoesNotContain("Small Exp Potion", screen);
        server::Session.Grant(account, 3004001, 1);
        server::Session.Grant(account, 3005001, 1);   // two heroes' shards: selling one selects the other, on the All tab
        screen = TestGame.Do(player, "click m_BackBtn", "wait 1", "click m_BackpackCB", "wait 2", "click m_SellBtn", "wait 1", "click Popup_Dlg/m_OkBtn", "wait 2");
        Assert.Contains("[m_AllBtn] (on)", screen);
    }

    // A card's equipment levels up for coin (100 from level 1, 200 from level 2, 300 from 3) up to the
    // player's level; auto level-up goes as far as the coin allows, and is refused with its message when none is left,
    // or past the player's level.
    [Fact]
    public void EquipmentLevelsUpForCoinUntilTheCoinRunsShort()
    {
        Player player = TestGame.AtHome("Nequip12");
        server::Player account = server::World.ByNickname("Nequip12");
        // Level 5 lets the equipment climb to 5, since it goes no higher than the player. SendExp
        // tells the client.
        server::Session.Push(account, s => { account.Level = 5; s.SendExp(); });
        string screen = TestGame.Do(player, "wait 1", "click m_HeroCB", "wait 2", "click 99999334_00_00", "wait 2");
        Assert.Contains("Dodge: [ffffff]10.0 %[-]", screen);   // Brock's 0.05 in card.General and his five pieces' 0.01 each
        Assert.Contains("Crit: [ffffff]10.0 %[-]", screen);
        Assert.Contains("Power: 665", screen);   // each term above zero: the defence term divides by 1 - 0.1
        screen = TestGame.Do(player, "click m_EquipmentHolderList0", "wait 2");
        Assert.Contains("== HomeEquipment_Panel", screen);
        Assert.Contains("Iron Sword", screen);
        Assert.Contains("Dodge\n  1.0 %", screen);   // Equipment.basic: 0.01 a piece
        // Level 1 to 2 costs 100: 500 less 100 leaves 400.
        screen = TestGame.Do(player, "click m_UpgradeBtn", "wait 2");
        Assert.Contains("Lv.2", screen);
        Assert.Contains("400", screen);
        // Auto pays 200 for level 3, leaving 200. That is short of the 300 level 4 asks, so auto
        // stops at 3.
        screen = TestGame.Do(player, "click m_Upgrade5Btn", "wait 2");
        Assert.Contains("Lv.3", screen);
        Assert.Contains("200", screen);
        // With 200 left and 300 asked, auto answers with the coin message.
        screen = TestGame.Do(player, "click m_Upgrade5Btn", "wait 2");
        Assert.Contains("Not enough coins.", screen);
        server::Session.Push(account, s => { account.Grant(99999, 10000); s.SendMoney(); });
        // m_OkBtn closes the coin popup. With the new coin the piece climbs to 5, the player's
        // level, where auto stops.
        Assert.Contains("Lv.5", TestGame.Do(player, "click m_OkBtn", "click m_Upgrade5Btn", "wait 2"));
        Assert.Contains(TestGame.Refusal(EServerErrorType.EST_LEVEL_LIMIT), TestGame.Do(player, "click m_UpgradeBtn", "wait 2"));   // no further than the player's level
    }

    // At its limit level (10) with five Iron Sword Shards and 2000 coin, the Iron Sword evolves into the
    // Steel Sword, shown in EquipmentEvolveSuccess_Dlg.
    [Fact]
    public void EquipmentEvolvesWithItsMaterials()
    {
        Player player = TestGame.AtHome("Nevolve1");
        server::Player account = server::World.ByNickname("Nevolve1");
        // Level 10 and the coin let auto take the sword to 10, its limit level, in one press. The
        // five shards are what the evolve takes.
        server::Session.Push(account, s => { account.Level = 10; account.Grant(99999, 10000); account.Grant(611000, 5); s.SendExp(); s.SendMoney(); s.SendBag(); });
        string screen = TestGame.Do(player, "wait 1", "click m_HeroCB", "wait 2", "click 99999334_00_00", "wait 2", "click m_EquipmentHolderList0", "wait 2",
            "click m_Upgrade5Btn", "wait 2");
        Assert.Contains("Lv.10", screen);
        screen = TestGame.Do(player, "click HomeEquipment_Panel/m_EvolveBtn", "click m_HomeEquipmentEvolveItem/m_EvolveBtn", "wait 4");
        Assert.Contains("== EquipmentEvolveSuccess_Dlg", screen);
        Assert.Contains("Steel Sword", screen);
    }

    // A star takes the next entry of StarMaterial (two Iron Sword Shards for the first, four for the second);
    // without enough the server refuses it.
    [Fact]
    public void EquipmentStarTakesItsMaterials()
    {
        Player player = TestGame.AtHome("Nstar123");
        server::Player account = server::World.ByNickname("Nstar123");
        server::Session.Grant(account, 611000, 2);
        // The shards are counted after the grant, as the guest may hold some already. The screens
        // compare against this count.
        int shards = account.Count(611000);
        string screen = TestGame.Do(player, "wait 1", "click m_HeroCB", "wait 2", "click 99999334_00_00", "wait 2", "click m_EquipmentHolderList0", "wait 2",
            "click HomeEquipment_Panel/m_UpgradeStarBtn");
        Assert.Contains("  " + shards + "/2", screen);
        screen = TestGame.Do(player, "click m_HomeEquipmentUpgradeStarItem/m_UpgradeStarBtn", "wait 4");
        // The first star took 2, and what is left shows against the second star's 4.
        Assert.Contains("[ff0000]" + (shards - 2) + "[-]/4", screen);
        // The star is checked on the server's record too, not only on the screen.
        Assert.Equal(1, account.Cards.First(c => c.ID == 1003001).equipmentMap[5].equipStar);
        screen = TestGame.Do(player, "click m_HomeEquipmentUpgradeStarItem/m_UpgradeStarBtn", "wait 2");
        Assert.Contains("Not enough shards.", screen);
    }

    // Level up all from the card's screen: each piece a level at a time while the coin lasts
    // (five pieces at 100 each from level 1 take the 500 coin).
    [Fact]
    public void AllEquipmentOfACardLevelsUp()
    {
        Player player = TestGame.AtHome("Nall1234");
        server::Player account = server::World.ByNickname("Nall1234");
        server::Session.Push(account, s => { account.Level = 5; s.SendExp(); });
        // Five pieces at 100 each spend the new guest's 500 exactly. Level 5 keeps the level limit
        // out of the way.
        string screen = TestGame.Do(player, "wait 1", "click m_HeroCB", "wait 2", "click 99999334_00_00", "wait 2", "click m_UpgradeAllBtn", "wait 2");
        Assert.Equal(0u, account.Coin);
        Assert.Equal(5, System.Text.RegularExpressions.Regex.Matches(screen, "Lv.2").Count);
    }

    // The arena's defence deck (PVPTeamItem, TeamCardSet_Dlg): taking a card out and confirming saves the
    // deck on the server, and the team power drops, also after a new start; the best-power button (m_Auto) puts the
    // strongest cards back. A Kira held is offered too (attack type 1).
    // The arena is a lobby building: the player has no command to touch one, so the test raises the touch's event.
    [Fact]
    public void DefenceDeckIsSavedOnTheServer()
    {
        Player player = TestGame.AtHome("Nteam123");
        server::Player account = server::World.ByNickname("Nteam123");
        server::Session.Push(account, s => { account.Level = GameEnum.OPEN_PVP_LEVEL; s.SendExp(); });
        TestGame.Do(player, "wait 1");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Arena);
        string screen = TestGame.Do(player, "wait 2");
        Assert.Contains("Team power: 2069", screen);
        screen = TestGame.Do(player, "click m_ReplaceBtn", "wait 2");
        Assert.Contains("== TeamCardSet_Dlg", screen);
        Assert.Contains("[R99_E100_L99_I02]", screen);   // the team dialog lists the three heroes
        // m_CardList0 takes the first card out of the deck, and confirming sends the deck to the
        // server.
        screen = TestGame.Do(player, "click m_CardList0", "wait 1", "click m_DefOKBtn", "wait 2");
        Assert.Contains("Team power: 1404", screen);
        Assert.DoesNotContain("Brock", screen);
        Assert.Equal(2, account.Deck(5).Count);

        // a new start continues as the same guest: the saved deck is shown again
        player = new Player();
        player.Start();
        TestGame.Do(player, "click m_StartUpBtn", "wait 1", "click m_ContinueBtn", "wait 2", "click 1", "wait 5");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Arena);
        screen = TestGame.Do(player, "wait 2");
        Assert.Contains("Team power: 1404", screen);
        screen = TestGame.Do(player, "click m_Auto", "wait 2");
        Assert.Contains("Team power: 2069", screen);
        Assert.Equal(3, account.Deck(5).Count);
        server::Session.Grant(account, 1004001, 1);   // Kira
        // This counts the card buttons, [R…_E…_L…_I0…]: the three heroes and Kira.
        Assert.Equal(4, System.Text.RegularExpressions.Regex.Matches(TestGame.Do(player, "wait 1", "click m_ReplaceBtn", "wait 2"), @"\[R\d+_E\d+_L\d+_I0\d\]").Count);
    }

    // A new guest at the guild's level makes a guild and lends a card on its hire tab (the card set dialog
    // lists the cards of elements 0 and 1: the three heroes). Recalled at once, it is refused with its message and nothing is paid;
    // recalled an hour later it brings two half hours' time money (its level x 10 coin each on the server stand-in),
    // shown in EmployAccumMoney_Dlg and paid in coin.
    [Fact]
    public void LentCardEarnsCoinWhenRecalledNotBeforeHalfAnHour()
    {
        Player player = TestGame.AtHome("Nhire123");
        server::Player account = server::World.ByNickname("Nhire123");
        // The level and gold for a guild are both sent to the client before the guild building is
        // tapped.
        server::Session.Push(account, s => { account.Level = GameEnum.OPEN_Guild_LEVEL; account.Gold += (uint)GameEnum.GuildCreateCost; s.SendExp(); s.SendMoney(); });
        TestGame.Do(player, "wait 1");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Guild);
        string screen = TestGame.Do(player, "wait 2", "type m_NameField Hire41", "click m_CreateBtn", "wait 3", "click m_Tabs2", "wait 1");
        Assert.Contains("Heroes lent: 0/1", screen);   // VIP.NewVip EmployeMaxNum at VIP 0
        string set = TestGame.Do(player, "click 1_00/m_ReceiveBtn", "wait 1", "click Popup_Dlg/m_OkBtn", "wait 1");
        Assert.Contains("== EmployCardSet_Dlg", set);
        Assert.Contains("[R99_E100_L99_I02]", set);   // the third of the three heroes
        screen = TestGame.Do(player, "click R99_E100_L99_I00", "wait 2");
        Assert.Contains("Heroes lent: 1/1", screen);
        Assert.Contains("Ares [ffffff]+ 1[-]\n  [0_00/m_ReceiveBtn]", screen);
        uint coin = account.Coin;
        // Recalled at once, the card is refused with the 30-minute message and stays lent.
        screen = TestGame.Do(player, "click 0_00/m_ReceiveBtn", "wait 1");
        Assert.Contains("== PopupS_Dlg\n  A lent hero can be called back after 30 minutes.", screen);
        Assert.Single(account.Lent);

        // The lent time is moved back by two HireMinTime spans. 20 is two spans at 10 coin each, a
        // level-1 card's rate.
        server::Session.Push(account, s => { account.Lent.Values.First().setTime -= 2 * server::Session.HireMinTime; s.SendLent(); });
        // The guild is left and opened again so the hire tab is built anew with the moved time.
        TestGame.Do(player, "click m_OkBtn", "click GuildHome_Panel/m_BackBtn", "wait 2");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Guild);
        Assert.Contains("Earned: 20", TestGame.Do(player, "wait 2", "click m_Tabs2", "wait 1"));
        screen = TestGame.Do(player, "click 0_00/m_ReceiveBtn", "wait 1", "click Popup_Dlg/m_OkBtn", "wait 2");
        Assert.Contains("== EmployAccumMoney_Dlg\n  Hire money: 0\n  Time money: 20", screen);
        Assert.Contains("Heroes lent: 0/1", screen);
        // This is the coin before the recall plus the 20 time money.
        Assert.Contains("\n  " + (coin + 20) + "\n", screen);
        Assert.Empty(account.Lent);
    }
}
