extern alias server;
using System.Linq;
using Xunit;

// The shop, quick-buy, luck draw and the events hub, each from the home screen to its result on screen,
// through the player and the server stand-in.
public class JobsShopTests
{
    // Stands in for a paid recharge: the server stand-in gives that character gold.
    static void GiveGold(string nickname, uint gold)
    {
        lock (server::World.Lock) server::World.ByNickname(nickname).Gold += gold;
    }

    // Stands in for a paid recharge: gold and VIP points, pushed to the game session.
    static void Recharge(string nickname, int gold)
    {
        // Besides gold this adds VIP points. In the shop test a 100-gold recharge is what lets the
        // VIP 1 item be bought afterwards.
        server::Session.Recharge(server::World.ByNickname(nickname), gold);
    }

    /// <summary>
    /// Counts item 9999 across every bag entry with that ID, so a split stack still counts in full.
    /// </summary>
    static int SweepTickets(string nickname)
    {
        lock (server::World.Lock) return server::World.ByNickname(nickname).Items.Where(i => i.ID == 9999).Sum(i => i.count);
    }

    // The shop opens from the spending event's Go on its VIP tab (list from the server, built from the shop
    // tables); a VIP item is refused below its VIP level; the lost-island tab's refresh is refused without gold, then
    // restocks for 20 gold, and its item is refused without honor, then sold for the honor Lost Island pays; after a
    // recharge the VIP item is bought: gold taken, one fewer left, the item in the bag.
    [Fact]
    public void ShopListsItsTabsRefreshesForGoldAndSellsAnItem()
    {
        Player player = TestGame.AtHome("Shopper8");
        // The spending event's Go opens the shop on its VIP tab.
        string vip = TestGame.Do(player, "click m_EventBtn", "wait 2", "click m_GoBtn", "wait 3");
        Assert.Contains("== Shop_Panel", vip);
        Assert.Contains("Sweep Ticket", vip);
        Assert.Contains("Left: 5/5", vip);
        // "01" is the first item in the open tab. A new character is below VIP 1.
        Assert.Contains("Needs VIP 1.", TestGame.Do(player, "click 01", "wait 1"));
        string lost = TestGame.Do(player, "click m_OkBtn", "click m_EternalBtn", "wait 2");
        Assert.Contains("Iron Sword", lost);
        Assert.Contains("[m_RefreshBtn]", lost);
        // A new character starts with 10 gold, below the 20 the refresh asks.
        Assert.Contains("Refresh the shop for 20 gold?", TestGame.Do(player, "click m_RefreshBtn"));
        Assert.Contains("Not enough gold.", TestGame.Do(player, "click m_OkBtn", "wait 2"));
        Recharge("Shopper8", 100);
        // The first OK closes the refusal. The second confirms the refresh, now affordable at 110
        // gold.
        string refreshed = TestGame.Do(player, "click m_OkBtn", "wait 1", "click m_RefreshBtn", "click m_OkBtn", "wait 2");
        Assert.DoesNotContain("Not enough gold.", refreshed);
        // Carriage returns are dropped so the line match holds with either line ending.
        Assert.Contains("  90\n", refreshed.Replace("\r", ""));   // 10 + 100 - 20 gold on the top bar
        Assert.Contains(TestGame.Refusal(EServerErrorType.EST_NOT_ENOUGH_HONOR), TestGame.Do(player, "click 01", "wait 1", "click m_BuyBtn", "wait 2"));
        lock (server::World.Lock) server::World.ByNickname("Shopper8").Grant(100003, 100);   // the honor Lost Island pays
        Assert.Contains("Success!", TestGame.Do(player, "click m_OkBtn", "click 01", "wait 1", "click m_BuyBtn", "wait 2"));
        // It is zero after a grant of 100, so the item's price took all the honor granted.
        Assert.Equal(0, PlayerInfomation.Instance.LostIslandMoney);
        TestGame.Do(player, "click m_OkBtn");
        string tips = TestGame.Do(player, "click m_VipBtn", "wait 2", "click 01", "wait 1");
        Assert.Contains("== BuyItemTips_Dlg", tips);
        Assert.DoesNotContain("Was:", tips);   // no discount: no former price
        // Read before the buy so the check holds whatever tickets the character already had.
        int tickets = SweepTickets("Shopper8");
        string bought = TestGame.Do(player, "click m_BuyBtn", "wait 2");
        Assert.Contains("Success!", bought);
        Assert.Contains("Left: 4/5", bought);
        // 90 - 20 = 70: the VIP item costs 20 gold.
        Assert.Contains("  70\n", bought.Replace("\r", ""));
        // One purchase brings 10 tickets.
        Assert.Equal(tickets + 10, SweepTickets("Shopper8"));
    }

    // In the card level-up screen a small exp potion the bag lacks opens BuyItem_Dlg; its count buttons set how
    // many (no more than the gold pays for at 10 each); the confirmed purchase takes the gold and brings that many,
    // shown on the level-up tab.
    [Fact]
    public void QuickBuyBuysANumberOfExpPotionsWithTheCountButtons()
    {
        string buy;
        // 50 gold pays for at most 5 potions at 10 each.
        Player player = QuickBuy("QuickBuy9", 50, out buy);
        Assert.Contains("== BuyItem_Dlg\n  Small Exp Potion", buy.Replace("\r", ""));
        Assert.Contains("10[gold]", buy);
        // The count starts at 1. Two adds make 3, shown as 30 gold.
        Assert.Contains("30[gold]", TestGame.Do(player, "click m_AddBtn", "click m_AddBtn"));
        // Max sets 5, what 50 gold pays for. A further add stays at 5, so the price stays 50.
        Assert.Contains("50[gold]", TestGame.Do(player, "click m_MaxBtn", "click m_AddBtn"));
        // Down from 5 to 4. The buy asks for a confirmation, answered with OK below.
        TestGame.Do(player, "click m_MinuBtn", "click m_BuyBtn");
        string bought = TestGame.Do(player, "click m_OkBtn", "wait 2");
        Assert.Contains("  10\n", bought.Replace("\r", ""));   // 50 - 4 x 10 gold on the top bar
        Assert.Contains("+100 EXP\n  4\n", bought.Replace("\r", ""));   // on the level-up tab still open
        Assert.Equal(4, PlayerInfomation.Instance.ItemBagData.Values.Where(i => i.ID == 21001).Sum(i => i.Count));
    }

    // Quick-buy, refused: with no gold the dialog still offers one, and the server refuses it
    [Fact]
    public void QuickBuyIsRefusedWithoutEnoughGold()
    {
        string buy;
        Player player = QuickBuy("QuickBuy0", 0, out buy);
        // With 0 gold the dialog still offers a count of one, so the refusal comes from the
        // server.
        Assert.Contains("Not enough gold.", TestGame.Do(player, "click m_BuyBtn", "click m_OkBtn", "wait 2"));
        Assert.DoesNotContain(PlayerInfomation.Instance.ItemBagData.Values, i => i.ID == 21001);
    }

    // A new guest with that gold (pushed to the game) on Brock's level-up tab, having tapped the small exp potion
    static Player QuickBuy(string name, uint gold, out string screen)
    {
        // The gold is set, not added, so the new character's starting gold is replaced. SendMoney
        // tells the game session of it.
        Player player = TestGame.AtHome(name);
        lock (server::World.Lock)
        {
            server::Account a = server::World.Characters().First(c => c.Player.Nickname == name);
            a.Player.Gold = gold;
            a.Session.SendMoney();
        }
        string[] list = TestGame.Do(player, "wait 1", "click m_HeroCB", "wait 3").Split('\n');
        // The hero list shows each button's bracketed name above its "Brock ..." line. If no line
        // starts with "Brock ", FindIndex gives -1, Take yields nothing and Last throws.
        string brock = list.Take(System.Array.FindIndex(list, l => l.Trim().StartsWith("Brock "))).Last(l => l.Trim().StartsWith("[")).Trim().Trim('[', ']');
        // Opens Brock, then the level-up tab, then taps the first exp item's button.
        screen = TestGame.Do(player, "click " + brock, "wait 2", "click m_UpgradeBtn", "click m_ExpItemList0/m_ExpBtn", "wait 1");
        return player;
    }

    // The luck draw opens from the summoning event's Go with its bags and free draws; the free coin draw plays
    // the summon effect, then shows what the server drew (a hero or shards) and adds it; the free count goes down and its
    // timer starts; a ten-draw for gold is refused without the gold.
    [Fact]
    public void LuckDrawDrawsForFreeShowsTheDrawnCardAndRefusesWithoutGold()
    {
        Player player = TestGame.AtHome("Summoner10");
        // "#2" is the second button in the event grid.
        string draw = TestGame.Do(player, "click m_EventBtn", "wait 2", "click m_Grid/ActivityBtnItem#2", "wait 1", "click m_GoBtn", "wait 3");
        Assert.Contains("== LuckDraw_Panel", draw);
        Assert.Contains("Free today: 5/5", draw);
        Assert.Contains("[gold]270", draw);
        // Counted before the draw. Heroes and shard counts are summed together.
        int owned = Owned("Summoner10");
        Assert.Contains("== SummonEffect_Dlg", TestGame.Do(player, "click m_FCoinBuy1Btn", "wait 1"));
        // Long enough for the summon effect to close and the result to show.
        string drawn = TestGame.Do(player, "wait 4");
        Assert.DoesNotContain("== SummonEffect_Dlg", drawn);
        // a card, a new shard, or shards of one already had (shown in the list only)
        Assert.True(drawn.Contains("== NewShard_Dlg") || drawn.Contains("== NewCard_Dlg") || drawn.Contains("[m_bagItem]"), drawn);
        // Any draw, hero or shards, raises the summed count.
        Assert.True(Owned("Summoner10") > owned);
        // Closes the result, then the draw panel, back to the luck draw's front.
        string front = TestGame.Do(player, "click m_CloseBtn", "click m_ACloseBtn", "wait 1");
        Assert.DoesNotContain("Free today: 5/5", front);
        Assert.True(front.Contains("Free in 00:0"), front);
        Assert.Contains("[coin]200", front);
        // A new character's 10 gold does not pay for a ten-draw.
        Assert.Contains("Not enough gold.", TestGame.Do(player, "click m_FGoldBuy10Btn", "wait 2"));
    }

    // the heroes and the shards a character has
    static int Owned(string nickname)
    {
        lock (server::World.Lock)
        {
            server::Player p = server::World.ByNickname(nickname);
            // One sum over heroes and shards, so gaining either raises it.
            return p.Cards.Sum(c => c.count);
        }
    }

    // The events hub lists the events the server runs; the month card shows its daily moneys; the event shop
    // refuses without enough gold, then sells (gold taken, the count bought up), and sells for the arena's coin; the
    // gold-spending event's step is claimed (its coins added).
    [Fact]
    public void EventsHubListsTheEventsSellsInTheEventShopAndGivesTheSpendingReward()
    {
        Player player = TestGame.AtHome("Events35");
        string hub = TestGame.Do(player, "click m_EventBtn", "wait 2");
        Assert.Contains("Spend gold", hub);
        // The spending step starts at 0 of 50 with its claim button disabled.
        Assert.Contains("Spend 50 gold", hub);
        Assert.Contains("0/50", hub);
        Assert.Contains("[ActRewardItem/m_ReceiveBtn] (disabled)", hub);
        string card = TestGame.Do(player, "click m_Grid/ActivityBtnItem#3", "wait 2");
        Assert.Contains("Month card", card);
        Assert.Contains("×1000", card);   // its daily coins at VIP 0; claimed only with a card, which a recharge buys
        string shop = TestGame.Do(player, "click m_Grid/ActivityBtnItem#4", "wait 2");
        Assert.Contains("[gold]60", shop);
        Assert.Contains("0/3", shop);
        // A new character's 10 gold is below the 60 the first item costs.
        Assert.Contains("Not enough gold.", TestGame.Do(player, "click ActShopItem/m_BuyBtn", "wait 2"));
        GiveGold("Events35", 100);
        string bought = TestGame.Do(player, "click m_OkBtn", "click ActShopItem/m_BuyBtn", "wait 2");
        Assert.Contains("Success!", bought);
        Assert.Contains("1/3", bought);
        Assert.Contains("  50\n", bought.Replace("\r", ""));   // 10 + 100 - 60 gold on the top bar
        // "#2" is the second item, priced in arena coin, of which the character has none.
        Assert.Contains(TestGame.Refusal(EServerErrorType.EST_NOT_ENOUGH_ARENACOIN), TestGame.Do(player, "click m_OkBtn", "click ActShopItem/m_BuyBtn#2", "wait 2"));
        lock (server::World.Lock) server::World.ByNickname("Events35").Grant(100004, 300);   // the arena coin the arena pays
        Assert.Contains("Success!", TestGame.Do(player, "click m_OkBtn", "click ActShopItem/m_BuyBtn#2", "wait 2"));
        // Zero after a grant of 300: the item took all of it.
        Assert.Equal(0, PlayerInfomation.Instance.pvpMoney);
        // The hub is reopened so the spending progress is shown again.
        string again = TestGame.Do(player, "click m_OkBtn", "click m_CloseBtn", "wait 1", "click m_EventBtn", "wait 2");
        // Only the 60 gold spent in the event shop counts toward the step.
        Assert.Contains("60/50", again);
        // The line ends right after the button name, so it no longer carries "(disabled)".
        Assert.Contains("[ActRewardItem/m_ReceiveBtn]\n", again.Replace("\r", ""));
        string claimed = TestGame.Do(player, "click ActRewardItem/m_ReceiveBtn", "wait 2");
        Assert.Contains("1500", claimed);   // 500 + 1000 coins
        Assert.Contains("[ActRewardItem/m_ReceiveBtn] (disabled)", claimed);
    }
}
