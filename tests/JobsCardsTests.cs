extern alias server;
using System.Linq;
using Xunit;

// Jobs 11-16, the cards: a new guest on the home screen opens the hero list (TopUI_Dlg m_HeroCB) and works on its
// cards against the server stand-in. The test arranges what the guest holds on the server first (items, coin and
// level a player would have earned), as a player coming back later would find it.
public class JobsCardsTests
{
    const string Name = "Cards4321";
    static readonly object s_Lock = new object();
    static Player s_Player;

    // one login for the class: the guest at level 10 with Ares at card level 10 (to evolve) and Luna at 5 (skills),
    // shards, exp potions, evolve stones and fruits
    static Player Guest()
    {
        lock (s_Lock)
        {
            if (s_Player != null) return s_Player;
            s_Player = TestGame.AtHome(Name);
            Assert.True(server::World.Change(Name, p =>
            {
                p.Level = 10;
                p.Coin += 20000;
                p.Cards.First(c => c.ID == 1001001).level = 10;
                p.Cards.First(c => c.ID == 1002001).level = 5;
                p.Grant(3004001, 30);   // Kira shards: enough for Kira
                p.Grant(3005001, 10);   // Zed shards: too few
                p.Grant(3001001, 10);   // Ares shards: his evolve
                p.Grant(3002001, 10);   // Luna shards: her next star
                p.Grant(82001, 5);      // evolve stones
                p.Grant(21001, 5);      // small exp potions
                p.Grant(20001, 5);      // red fruits (ATK)
            }));
            TestGame.Do(s_Player, "wait 2");
            return s_Player;
        }
    }

    // the name of the button of the list item that shows that card's name
    static string ButtonOf(string screen, string cardName)
    {
        string[] lines = screen.Split('\n').Select(l => l.Trim()).ToArray();
        int at = System.Array.FindIndex(lines, l => l == cardName || l.StartsWith(cardName + " "));
        Assert.True(at >= 0, cardName + " not on screen:\n" + screen);
        string button = lines.Take(at).Last(l => l.StartsWith("["));
        return button.Substring(1, button.IndexOf(']') - 1);
    }

    // Job 11: the hero list shows the cards held and the shards of the others, filters by position, and composes a card
    // of enough shards
    [Fact]
    public void HeroListFiltersAndComposesACardOfItsShards()
    {
        Player player = Guest();
        string list = TestGame.Do(player, "click m_HeroCB", "wait 3");
        Assert.Contains("== HomeRoleLobby_Panel", list);
        Assert.Contains("Brock [ffffff]+ 1[-]", list);
        Assert.Contains("[00ff00]30[-]/30", list);   // Kira's shards
        Assert.Contains("[ffD000]10[-]/30", list);   // Zed's
        string middle = TestGame.Do(player, "click m_MiddleBtn");   // the middle row: Kira of these
        Assert.Contains("\n  Kira\n", middle);
        Assert.DoesNotContain("Brock [ffffff]", middle);
        list = TestGame.Do(player, "click m_AllBtn");
        Assert.Contains("Brock [ffffff]", list);

        string composed = TestGame.Do(player, "click " + ButtonOf(list, "Kira"), "wait 2");
        Assert.Contains("== NewCard_Dlg", composed);
        Assert.DoesNotContain("[00ff00]30[-]/30", composed);
        System.Console.WriteLine(composed);
    }
}
