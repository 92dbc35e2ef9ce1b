extern alias server;
using Xunit;

// Issue L: the shop, quick-buy, luck draw and the events hub, each from the home screen to its result on screen,
// through the player and the server stand-in.
public class JobsShopTests
{
    // Stands in for a paid recharge: the server stand-in gives that character gold.
    static void GiveGold(string nickname, uint gold)
    {
        lock (server::World.Lock) server::World.ByNickname(nickname).Gold += gold;
    }

    // Job 35: the events hub lists the events the server runs; the event shop refuses without enough gold, then sells
    // (gold taken, the count bought up), and the gold-spending event's step is claimed (its coins added).
    [Fact]
    public void EventsHubListsTheEventsSellsInTheEventShopAndGivesTheSpendingReward()
    {
        Player player = TestGame.AtHome("Events35");
        string hub = TestGame.Do(player, "click m_EventBtn", "wait 2");
        Assert.Contains("Spend gold", hub);
        Assert.Contains("Spend 50 gold", hub);
        Assert.Contains("0/50", hub);
        Assert.Contains("[ActRewardItem/m_ReceiveBtn] (disabled)", hub);
        string shop = TestGame.Do(player, "click m_Grid/ActivityBtnItem#2", "wait 2");
        Assert.Contains("[gold]60", shop);
        Assert.Contains("0/3", shop);
        Assert.Contains("Not enough gold.", TestGame.Do(player, "click ActShopItem/m_BuyBtn", "wait 2"));
        GiveGold("Events35", 100);
        string bought = TestGame.Do(player, "click m_OkBtn", "click ActShopItem/m_BuyBtn", "wait 2");
        Assert.Contains("Success!", bought);
        Assert.Contains("1/3", bought);
        Assert.Contains("  50\n", bought.Replace("\r", ""));   // 10 + 100 - 60 gold on the top bar
        string again = TestGame.Do(player, "click m_OkBtn", "click m_CloseBtn", "wait 1", "click m_EventBtn", "wait 2");
        Assert.Contains("60/50", again);
        Assert.Contains("[ActRewardItem/m_ReceiveBtn]\n", again.Replace("\r", ""));
        string claimed = TestGame.Do(player, "click ActRewardItem/m_ReceiveBtn", "wait 2");
        Assert.Contains("1500", claimed);   // 500 + 1000 coins
        Assert.Contains("[ActRewardItem/m_ReceiveBtn] (disabled)", claimed);
    }
}
