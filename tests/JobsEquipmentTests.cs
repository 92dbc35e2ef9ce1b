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

    // Job 17: a card's equipment levels up for coin (100 from level 1, 200 from level 2, 300 from 3) up to the
    // player's level; auto level-up goes as far as the coin allows, and is refused with its message when none is left.
    [Fact]
    public void EquipmentLevelsUpForCoinUntilTheCoinRunsShort()
    {
        Player player = TestGame.AtHome("Nequip12");
        server::Player account = server::World.ByNickname("Nequip12");
        server::Session.Push(account, s => { account.Level = 5; s.SendExp(); });
        string screen = TestGame.Do(player, "wait 1", "click m_HeroCB", "wait 2", "click 99995289_00_00", "wait 2", "click m_EquipmentHolderList0", "wait 2");
        Assert.Contains("== HomeEquipment_Panel", screen);
        Assert.Contains("Iron Sword", screen);
        screen = TestGame.Do(player, "click m_UpgradeBtn", "wait 2");
        Assert.Contains("Lv.2", screen);
        Assert.Contains("400", screen);
        screen = TestGame.Do(player, "click m_Upgrade5Btn", "wait 2");
        Assert.Contains("Lv.3", screen);
        Assert.Contains("200", screen);
        screen = TestGame.Do(player, "click m_Upgrade5Btn", "wait 2");
        Assert.Contains("Not enough coins.", screen);
    }

    // Job 17: at its limit level (10) with five Iron Sword Shards and 2000 coin, the Iron Sword evolves into the
    // Steel Sword, shown in EquipmentEvolveSuccess_Dlg.
    [Fact]
    public void EquipmentEvolvesWithItsMaterials()
    {
        Player player = TestGame.AtHome("Nevolve1");
        server::Player account = server::World.ByNickname("Nevolve1");
        server::Session.Push(account, s => { account.Level = 10; account.Grant(99999, 10000); account.Grant(611000, 5); s.SendExp(); s.SendMoney(); s.SendBag(); });
        string screen = TestGame.Do(player, "wait 1", "click m_HeroCB", "wait 2", "click 99995289_00_00", "wait 2", "click m_EquipmentHolderList0", "wait 2",
            "click m_Upgrade5Btn", "wait 2");
        Assert.Contains("Lv.10", screen);
        screen = TestGame.Do(player, "click HomeEquipment_Panel/m_EvolveBtn", "click m_HomeEquipmentEvolveItem/m_EvolveBtn", "wait 4");
        Assert.Contains("== EquipmentEvolveSuccess_Dlg", screen);
        Assert.Contains("Steel Sword", screen);
    }
}
