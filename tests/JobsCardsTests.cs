extern alias server;
using System.Linq;
using Xunit;

// The cards: a new guest on the home screen opens the hero list (TopUI_Dlg m_HeroCB) and works on its
// cards against the server stand-in. The test arranges what the guest holds on the server first (items, coin and
// level a player would have earned), as a player coming back later would find it.
public class JobsCardsTests
{
    // A new guest at level 10 (a card goes no higher than its player) with coin to spare and what the job uses,
    // arranged on the server, then the hero list (TopUI_Dlg m_HeroCB).
    static Player Guest(string name, System.Action<server::Player> arrange, out string list)
    {
        // The guest must exist on the server before World.Change can find it by name. The assert
        // stops the test here if nothing was changed.
        Player player = TestGame.AtHome(name);
        Assert.True(server::World.Change(name, p =>
        {
            // This is set before arrange runs, so a test that needs a higher player level (the
            // potion test's 18) overrides it.
            p.Level = 10;
            // A new guest starts with 500 coin, so the screens show 20500. The tests count spent
            // coin down from there.
            p.Coin += 20000;
            arrange(p);
        }));
        // The list is opened only after the server holds the arranged state, so the list shows
        // that state.
        list = TestGame.Do(player, "wait 2", "click m_HeroCB", "wait 3");
        return player;
    }

    // the name of the button of the list item that shows that card's name
    static string ButtonOf(string screen, string cardName)
    {
        string[] lines = screen.Split('\n').Select(l => l.Trim()).ToArray();
        // The space keeps "Ares" from matching "Ares+ …", whose name runs on without one.
        int at = System.Array.FindIndex(lines, l => l == cardName || l.StartsWith(cardName + " "));
        Assert.True(at >= 0, cardName + " not on screen:\n" + screen);
        // The button line is the nearest "[name]" line above the card's name. Last throws if there
        // is no such line above it.
        string button = lines.Take(at).Last(l => l.StartsWith("["));
        // This strips the brackets and anything after the first "]", e.g. "[m_Btn] (on)" gives
        // "m_Btn".
        return button.Substring(1, button.IndexOf(']') - 1);
    }

    // The hero list shows the cards held and the shards of the others, filters by position, and composes a card
    // of enough shards
    [Fact]
    public void HeroListFiltersAndComposesACardOfItsShards()
    {
        string list;
        Player player = Guest("Shards4321", p => { p.Grant(3004001, 30); p.Grant(3005001, 10); }, out list);   // Kira's, Zed's
        Assert.Contains("== HomeRoleLobby_Panel", list);
        Assert.Contains("Brock [ffffff]+ 1[-]", list);
        // The count is green when the shards reach the 30 a card takes, and amber below that, as
        // Zed's 10 shows.
        Assert.Contains("[00ff00]30[-]/30", list);   // Kira's shards
        Assert.Contains("[ffD000]10[-]/30", list);   // Zed's
        string middle = TestGame.Do(player, "click m_MiddleBtn");   // the middle row: Kira of these
        Assert.Contains("\n  Kira\n", middle);
        Assert.DoesNotContain("Brock [ffffff]", middle);
        list = TestGame.Do(player, "click m_AllBtn");
        Assert.Contains("Brock [ffffff]", list);

        string composed = TestGame.Do(player, "click " + ButtonOf(list, "Kira"), "wait 2");
        Assert.Contains("== NewCard_Dlg\n  Kira [ffffff]+ 1[-]", composed);
        Assert.DoesNotContain("[00ff00]30[-]/30", composed);   // the shards went into the card
        // The screen before the dialog is the list behind it, where Kira now shows as a held card.
        Assert.Contains("Kira [ffffff]+ 1[-]", composed.Substring(0, composed.IndexOf("== NewCard_Dlg")));
    }

    // Too few shards: the item opens the card's details instead, and the shards stay
    [Fact]
    public void TooFewShardsComposeNothing()
    {
        string list;
        Player player = Guest("FewShards4321", p => p.Grant(3005001, 10), out list);   // Zed's
        string info = TestGame.Do(player, "click " + ButtonOf(list, "Zed"), "wait 2");
        Assert.Contains("== HomeCardInfo_Panel", info);
        // The search starts from the panel on, so Zed's name in the list above does not pass for
        // the details.
        Assert.Contains("\n  Zed\n", info.Substring(info.IndexOf("== HomeCardInfo_Panel")));
        Assert.DoesNotContain("== NewCard_Dlg", info);
        list = TestGame.Do(player, "click m_BackBtn", "wait 3");
        Assert.Contains("[ffD000]10[-]/30", list);   // Zed's shards, all still there
    }

    // Brock's details, the upgrade tab; a small exp potion (100 exp) takes him past levels 1, 2 and 3
    // (cardlevel.basic 4, 16 and 36), and two big ones (2000) past level 10 (level n asks 4n²) for a player at level 18
    [Fact]
    public void ExpPotionLevelsACardUp()
    {
        string list;
        Player player = Guest("ExpPotion4321", p => { p.Level = 18; p.Grant(21001, 5); p.Grant(21002, 2); }, out list);
        string info = TestGame.Do(player, "click " + ButtonOf(list, "Brock"), "wait 2", "click m_UpgradeBtn");
        Assert.Contains("Lv.1", info);
        Assert.Contains("EXP to next level: 4", info);
        string up = TestGame.Do(player, "click m_ExpItemList0/m_ExpBtn", "wait 2");
        Assert.Contains("Brock [ffffff]+ 1[-]\n  Lv.4", up.Substring(up.IndexOf("== CardLevelUpSuccess_Dlg")));
        Assert.Contains("EXP to next level: 20", up);   // level 4's 64 less the 44 left over
        Assert.Contains("HP: [ffffff]1942[-]", up);       // was 682 (462 and his five pieces of equipment 220)
        // Each potion opens the success dialog, which is closed before the next potion is clicked.
        up = TestGame.Do(player, "click CardLevelUpSuccess_Dlg/m_CloseBtn", "click m_ExpItemList1/m_ExpBtn", "wait 2", "click CardLevelUpSuccess_Dlg/m_CloseBtn",
            "click m_ExpItemList1/m_ExpBtn", "wait 2");
        // 44 left plus 2000 is 2044. Levels 4 to 11 take 4 × (16 + 25 + … + 121) = 1968, leaving
        // 76 at level 12.
        Assert.Contains("Brock [ffffff]+ 1[-]\n  Lv.12", up.Substring(up.IndexOf("== CardLevelUpSuccess_Dlg")));
        Assert.Contains("EXP to next level: 500", up);   // level 12's 576 less the 76 left over
        string advance = TestGame.Do(player, "click CardLevelUpSuccess_Dlg/m_CloseBtn", "click HomeCardInfo_Panel/m_AdvanceBtn");
        Assert.Contains("  [m_AdvanceBtn]\n", advance);   // the tab only: he has no next form to advance to
    }

    // Ares at level 10 with 5 evolve stones, 10 of his shards and 5000 coin (Evolvestone.Sheet1) evolves into Ares+
    [Fact]
    public void EvolveTurnsTheCardIntoItsNextForm()
    {
        string list;
        Player player = Guest("Evolve4321", p =>
        {
            p.Cards.First(c => c.ID == 1001001).level = 10;
            p.Grant(82001, 5);
            p.Grant(3001001, 10);
        }, out list);
        string info = TestGame.Do(player, "click " + ButtonOf(list, "Ares"), "wait 2", "click HomeCardInfo_Panel/m_AdvanceBtn");
        // This is the 500 starting coin plus the 20000 Guest adds, before the evolve costs
        // anything.
        Assert.Contains("20500", info);
        Assert.DoesNotContain("Evolve Stone", TestGame.Do(player, "click m_RightBtn", "wait 2"));   // the next hero has no next form: none of Ares's materials
        // Back to Ares, whose materials the evolve takes.
        TestGame.Do(player, "click m_LeftBtn", "wait 2");
        string evolved = TestGame.Do(player, "click m_TAdvanceObj/m_AdvanceBtn", "wait 5");
        Assert.Contains("Ares+ [ffffff]+ 2[-]", evolved.Substring(evolved.IndexOf("== HomeCardInfo_Panel")));
        string dialog = evolved.Substring(evolved.IndexOf("== CardEvolveSuccess_Dlg"));
        Assert.True(dialog.IndexOf("Ares [ffffff]+ 1[-]") < dialog.IndexOf("Ares+ [ffffff]+ 2[-]"), dialog);   // from Ares to Ares+
        Assert.Contains("15500", evolved);   // 5000 coin
    }

    // The star: Luna's 10 shards (CardStar.cardstar star 1) raise her to two stars
    [Fact]
    public void ShardsRaiseTheCardsStar()
    {
        string list;
        Player player = Guest("Star4321", p =>
        {
            p.Cards.First(c => c.ID == 1002001).level = 2;   // not the same power as Ares: a button of her own
            p.Grant(3002001, 10);
        }, out list);
        string info = TestGame.Do(player, "click " + ButtonOf(list, "Luna"), "wait 2");
        Assert.Contains("10/10", info);   // her shards, of the 10 star 1 takes
        string star = TestGame.Do(player, "click m_UpgradeStarBtn", "wait 3");
        Assert.Contains("== CardEvolveSuccess_Dlg", star);
        Assert.Contains("0/20", star);    // star 2 takes 20 more
        Assert.Contains("HP: [ffffff]1228[-]", info);
        Assert.Contains("HP: [ffffff]1328[-]", star);   // star 2's PowerUp 1.1 on her own 1000 (and equipment's 228)
    }

    // Luna at level 5 levels her first skill with a skill point and coin
    [Fact]
    public void SkillPointLevelsASkillUp()
    {
        string list;
        Player player = Guest("Skill4321", p => p.Cards.First(c => c.ID == 1002001).level = 5, out list);
        string info = TestGame.Do(player, "click " + ButtonOf(list, "Luna"), "wait 2", "click m_SkillBtn");
        // A new guest holds the full ten points.
        Assert.Contains("Skill points: 10/10", info);
        Assert.Contains("Heal\n  Lv.1", info);
        string up = TestGame.Do(player, "click m_SkillList0/m_UpgradeSkillBtn", "wait 3");
        Assert.Contains("Skill points: 9/10", up);
        Assert.Contains("Heal\n  Lv.2", up);
        Assert.Contains("20400", up);   // skill.Basic UpgradeCost of her first skill: 100 coin
    }

    // Without skill points: the server refuses and the skill stays
    [Fact]
    public void NoSkillPointsNoSkillLevel()
    {
        string list;
        Player player = Guest("NoPoints4321", p =>
        {
            p.Cards.First(c => c.ID == 1002001).level = 5;
            p.SkillPoint = 0;
            // The time is stamped now together with the zero, and the screen is then expected to
            // show 0/10.
            p.SkillPointTime = server::Session.Now;
        }, out list);
        string info = TestGame.Do(player, "click " + ButtonOf(list, "Luna"), "wait 2", "click m_SkillBtn");
        Assert.Contains("Skill points: 0/10", info);
        string refused = TestGame.Do(player, "click m_SkillList0/m_UpgradeSkillBtn", "wait 3");
        Assert.Contains("== PopupS_Dlg\n  Error (40)", refused);
        Assert.Contains("Heal\n  Lv.1", refused);
        // Coin is unchanged at 20500: the refused level-up took nothing.
        Assert.Contains("20500", refused);
    }

    // Red fruits (+10 ATK each) raise Brock's ATK boost up to its cap at level 1 (100 x 0.25)
    [Fact]
    public void DevilFruitsRaiseAnAttributeUpToItsCap()
    {
        string list;
        Player player = Guest("Fruit4321", p => p.Grant(20001, 5), out list);
        string info = TestGame.Do(player, "click " + ButtonOf(list, "Brock"), "wait 2", "click m_DevilFruitBtn");
        Assert.Contains("0.00[00ff00](25.00)[-]", info);
        Assert.Contains("  ATK: [ffffff]106[-]", info);   // 46 and his five pieces of equipment 60
        string fed = TestGame.Do(player, "click m_DevilFruitItem0/m_ExpBtn", "wait 2");
        Assert.Contains("10.00[00ff00](25.00)[-]", fed);
        Assert.Contains("  ATK: [ffffff]116[-]", fed);
        // Three more fruits would make 40, but the boost stops at the 25 cap, so ATK is 106 + 25 =
        // 131.
        fed = TestGame.Do(player, "click m_DevilFruitItem0/m_ExpBtn", "wait 2", "click m_DevilFruitItem0/m_ExpBtn", "wait 2", "click m_DevilFruitItem0/m_ExpBtn", "wait 2");
        Assert.Contains("25.00[00ff00](25.00)[-]", fed);   // no further than the cap
        Assert.Contains("  ATK: [ffffff]131[-]", fed);
    }

    // Where to get Brock's shards: the find-way dialog lists the sources of searchmaterail.basic and opens one;
    // a fruit the guest has none of shows its tooltip
    [Fact]
    public void FindWayListsWhereShardsComeFromAndOpensThem()
    {
        string list;
        // Nothing is arranged: with no fruit held, clicking one shows its tooltip instead of
        // feeding it.
        Player player = Guest("FindWay4321", p => { }, out list);
        string tip = TestGame.Do(player, "click " + ButtonOf(list, "Brock"), "wait 2", "click m_DevilFruitBtn", "click m_DevilFruitItem0/m_ExpBtn", "wait 1");
        Assert.Contains("== Tooltips_Dlg", tip);
        Assert.Contains("Raises ATK.", tip);
        string way = TestGame.Do(player, "click Tooltips_Dlg/m_BackBtn", "click m_AddSplitCardBtn", "wait 2");
        way = way.Substring(way.IndexOf("== FindWay_Dlg"));
        Assert.Contains("Daily missions", way);
        Assert.Contains("Hill Path (Nightmare)", way);   // map 30101
        Assert.Contains("VIP shop", way);
        string daily = TestGame.Do(player, "click m_GoBtn", "wait 2");   // the first: daily
        Assert.Contains("== DailyReward_Dlg", daily);
        Assert.DoesNotContain("== FindWay_Dlg", daily);
    }
}
