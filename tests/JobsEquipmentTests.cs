extern alias server;
using System.Linq;
using Xunit;

// Issue N: equipment (job 17), the backpack (job 18), teams (job 19) and hired cards (job 41), each through the
// player and the server stand-in from a new guest on the home screen.
public class JobsEquipmentTests
{
    // Job 18: the backpack lists what the account holds; selling a stack pays its price (20 a small exp potion)
    // times the count in coin.
    [Fact]
    public void BackpackSellsAnItemForCoin()
    {
        Player player = TestGame.AtHome("Nbag1234");
        server::Player account = server::World.ByNickname("Nbag1234");
        server::Session.Grant(account, 21001, 3);
        int count = account.Items.First(x => x.ID == 21001).count;
        uint coin = account.Coin;
        string screen = TestGame.Do(player, "click m_BackpackCB", "wait 2");
        Assert.Contains("== HomeBag_Panel", screen);
        Assert.Contains("Small Exp Potion", screen);
        Assert.Contains("Bag num: " + count, screen);
        Assert.Contains("Sell pirce: " + count * 20, screen);
        screen = TestGame.Do(player, "click m_SellBtn", "wait 1", "click m_OkBtn", "wait 2");
        Assert.Contains((coin + count * 20).ToString(), screen);
        Assert.DoesNotContain("Small Exp Potion", screen);
    }
}
