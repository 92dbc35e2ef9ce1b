/*
 * Drives the guild screens the way a player does, on a client logged in as a guest and against an
 * in-process server reached through the `server` extern alias. The helpers build the state each
 * test starts from: a guest raised to the guild level, a leader on their own guild's home screen,
 * and other accounts that own or apply to guilds. The tests then change server records under
 * `World.Lock` between UI steps and assert on the text listing each step returns. `Me` ties the
 * client's character id to its server account, so the server record and the client's
 * `PlayerInfomation` can be read and set side by side.
 */
extern alias server;
using System;
using System.Linq;
using Xunit;

// The guilds. The guild building of the 3D lobby is tapped by raising its MenuObject event (the lobby has
// no buttons), and the guild opens at level OPEN_Guild_LEVEL, which the test gives the new guest on both sides.
public class JobsGuildTests
{
    static server::Account Me
    {
        // The server is indexed by the uid string, so the client's numeric character id is turned
        // into text for the lookup.
        get { return server::World.ByUid(PlayerInfomation.Instance.CharacterID.ToString()); }
    }

    // a new guest at the guild's level on the home screen
    static Player GuildLevelGuest(string name)
    {
        Player player = TestGame.AtHome(name);
        // Server records are only changed while holding `World.Lock`, as everywhere in this class,
        // because the server side runs alongside the client.
        lock (server::World.Lock) Me.Player.Level = GameEnum.OPEN_Guild_LEVEL;
        PlayerInfomation.Instance.Level = GameEnum.OPEN_Guild_LEVEL;
        return player;
    }

    // (frames before and after: the lobby's Panel_Top takes the tap once it has started, which AtHome does not wait
    // for, and the screen it opens takes clicks once its Start has run)
    static string TapGuildBuilding(Player player, string until = "== GuildHomeEmpty_Panel")
    {
        TestGame.Do(player, "wait 0.1");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Guild);
        TestGame.Until(player, until);
        // The returned listing comes from the trailing wait, not from `Until`, so callers assert
        // on the screen after it has started.
        return TestGame.Do(player, "wait 0.1");
    }

    // another account's guild, as its leader made it
    static server::Guild OtherGuild(string leader, string name)
    {
        // A fresh account on the same server, with its own character, so the guild belongs to
        // someone other than the player.
        server::Account a = server::World.Register(null, "x", true);
        server::World.CreatePlayer(a, leader);
        lock (server::World.Lock) return server::Session.NewGuild(a, name, 2);
    }

    [Fact]
    public void EntryJoinAndCreate()
    {
        Player p = TestGame.AtHome("Guild36a");
        // At the guest's starting level the building only gives the level notice, so the wait
        // target is that text instead of the guild screen.
        Assert.Contains("Guilds open at level 16.", TapGuildBuilding(p, "Guilds open at level 16."));
        TestGame.Do(p, "click m_OkBtn");
        lock (server::World.Lock) Me.Player.Level = GameEnum.OPEN_Guild_LEVEL;
        PlayerInfomation.Instance.Level = GameEnum.OPEN_Guild_LEVEL;
        // The other guild is made after the level change but before the tap, so the empty-guild
        // screen's list already holds it; the tap waits for its name to appear.
        server::Guild brave = OtherGuild("Guild36b", "Brave36");
        string screen = TapGuildBuilding(p, "Brave36");
        Assert.Contains("== GuildHomeEmpty_Panel", screen);
        Assert.Contains("Brave36", screen);
        // The search result's first row is `Item000`, and its join button turns disabled once the
        // request is pending.
        screen = TestGame.Do(p, "type m_SearchField Brave36", "click m_SearchBtn", "wait 1", "click Item000/m_JoinBtn", "wait 1");
        Assert.Contains("Brave36", screen);
        Assert.Contains("Your request to join has been sent.", screen);
        Assert.Contains("[m_JoinBtn] (disabled)", screen);
        server::Player leader = server::World.ByNickname("Guild36b");
        // `Lent` is keyed by the card's slot; lending happens before the player joins so the hire
        // tab later has something to list.
        lock (server::World.Lock) leader.Lent[leader.Cards[0].slot] = new server::SHireCardInfo { cardInfo = leader.Cards[0], sellPrice = 100 };   // and lends a card
        lock (server::World.Lock) server::Session.Pass(brave, Me);   // that guild's leader takes the player in
        // `m_OkBtn` closes the join notice, and the wait lets the membership push reach the client
        // and switch it to the member home screen.
        screen = TestGame.Do(p, "click m_OkBtn", "wait 2");
        Assert.Contains("== GuildHome_Panel", screen);
        Assert.Contains("Lv.1 Brave36", screen);
        // Two members: the other guild's leader and the player.
        Assert.Contains("2/20", screen);
        Assert.Contains("[m_ExitBtn]", screen);
        TestGame.Do(p, "click GuildHome_Panel/m_BackBtn", "wait 1");
        // The tap's listing and the tab clicks' listing are joined so one assertion searches both.
        screen = TapGuildBuilding(p, "== GuildHome_Panel") + TestGame.Do(p, "click m_Tabs2", "wait 1", "click m_AllEmployBtn");
        Assert.Contains("[EmployCardItem]", screen);   // the hire tab's All list: the card the leader lends
        screen = TestGame.Do(p, "click m_ExitBtn", "wait 1", "click Popup_Dlg/m_OkBtn", "wait 2");
        Assert.Contains("== GuildHomeEmpty_Panel", screen);
        // Each leading `m_OkBtn` closes the popup the previous step left; here the create button
        // is pressed with an empty name field.
        Assert.Contains("The name is too short.", TestGame.Do(p, "click m_OkBtn", "click m_CreateBtn", "wait 1"));
        Assert.Contains("== GuildBadge_Dlg", TestGame.Do(p, "click m_OkBtn", "click m_ModifyBtn", "wait 1"));
        // The badge is picked before naming, then creation is refused because the guest's gold is
        // still below the cost.
        Assert.Contains("Not enough gold.", TestGame.Do(p, "click GuildBadge002", "click m_OkBtn", "wait 1", "type m_NameField Home36", "click m_CreateBtn", "wait 2"));
        lock (server::World.Lock) Me.Player.Gold = 150;
        // Even with enough gold, reusing the other guild's name is refused by the server first.
        Assert.Contains(TestGame.Refusal(EServerErrorType.EST_NAME_EXIST), TestGame.Do(p, "click Popup_Dlg/m_CancelBtn", "type m_NameField Brave36", "click m_CreateBtn", "wait 2"));
        screen = TestGame.Do(p, "click m_OkBtn", "type m_NameField Home36", "click m_CreateBtn", "wait 3");
        Assert.Contains("== GuildHome_Panel", screen);
        Assert.Contains("Home36", screen);
        // The chosen badge reaches the client's clan model once creation succeeds.
        Assert.Equal(3, PlayerInfomation.Instance.Clan.ClanBadge);
    }

    // a new guest at the guild's level who has made a guild of that name and is on its home screen
    static Player GuildLeader(string name, string guild)
    {
        Player p = GuildLevelGuest(name);
        // Adds exactly the create cost, so the new leader is left with no spare gold after
        // creating; the donation tests rely on this.
        lock (server::World.Lock) Me.Player.Gold += (uint)GameEnum.GuildCreateCost;
        TapGuildBuilding(p);
        // Retries typing and creating until the home screen shows a single member.
        TestGame.Until(p, "1/20", "type m_NameField " + guild, "click m_CreateBtn");
        return p;
    }

    [Fact]
    public void GuildHomeDescriptionHistoryAndDisband()
    {
        Player p = GuildLeader("Guild37a", "Home37");
        // `show` only lists the current screen; here it is the home screen `GuildLeader` left
        // open.
        string screen = TestGame.Do(p, "show");
        Assert.Contains("== GuildHome_Panel", screen);
        Assert.Contains("Lv.1 Home37", screen);
        Assert.Contains("1/20", screen);
        Assert.Contains("Welcome to our guild!", screen);
        // The guild history starts with the creator's own join entry.
        Assert.Contains("Guild37a joined the guild.", screen);
        Assert.Contains("== GuildIntro_Dlg", TestGame.Do(p, "click m_IntroModifyBtn", "wait 1"));
        screen = TestGame.Do(p, "type m_IntroField We hunt dragons", "click GuildIntro_Dlg/m_OkBtn", "wait 2");
        Assert.Contains("We hunt dragons", screen);
        Assert.DoesNotContain("Welcome to our guild!", screen);
        lock (server::World.Lock) server::Session.GuildOf(Me).Exp = 999;   // short of level 1's 1000
        // With 999 exp the server refuses the level-up and the client shows that refusal.
        Assert.Contains(TestGame.Refusal(EServerErrorType.EST_NOT_ENOUGH_GUILDEXP), TestGame.Do(p, "click m_LevelUpBtn", "wait 1"));
        lock (server::World.Lock) server::Session.GuildOf(Me).Exp = 1200;
        screen = TestGame.Do(p, "click m_OkBtn", "click m_LevelUpBtn", "wait 1");
        Assert.Contains("Success!", screen);
        Assert.Contains("Lv.2 Home37", screen);
        // 1200 exp minus level 1's 1000 leaves 200, measured against level 2's 2000.
        Assert.Contains("200[-]/2000", screen);
        // Disbanding also clears the client's clan, checked below.
        screen = TestGame.Do(p, "click m_OkBtn", "click m_DismissBtn", "wait 1", "click Popup_Dlg/m_OkBtn", "wait 2");
        Assert.Contains("== GuildHomeEmpty_Panel", screen);
        Assert.Null(PlayerInfomation.Instance.Clan);
    }

    static server::Account Character(string nickname)
    {
        // `First` throws when no character has that nickname, which fails the test at this point.
        return server::World.Characters().First(a => a.Player.Nickname == nickname);
    }

    // another new account that applies to the player's guild
    static void Applicant(string name)
    {
        server::Account a = server::World.Register(null, "x", true);
        server::World.CreatePlayer(a, name);
        // Applies straight to the player's current guild as the server holds it, so the player
        // must already lead one.
        lock (server::World.Lock) server::Session.Apply(a, server::Session.GuildOf(Me));
    }

    [Fact]
    public void MembersApplicantsHandOverAndQuit()
    {
        Player p = GuildLeader("Guild38a", "Home38");
        Applicant("Guild38b");
        Applicant("Guild38c");
        // The wait lets the applications reach the client before the applicant list is opened.
        string screen = TestGame.Do(p, "wait 1", "click m_ApplyBtn", "wait 1");
        Assert.Contains("== GuildApplicant_Dlg", screen);
        Assert.Contains("Guild38b", screen);
        Assert.Contains("Guild38c", screen);
        // Rows follow application order: `Item001` is the second applicant, so rejecting it
        // removes that applicant from the list.
        Assert.DoesNotContain("Guild38c", TestGame.Do(p, "click Item001/m_RejectBtn", "wait 1", "click m_OkBtn"));
        // Accepting `Item000` adds the first applicant as the second member.
        screen = TestGame.Do(p, "click Item000/m_AcceptBtn", "wait 1", "click m_OkBtn", "click GuildApplicant_Dlg/m_BackBtn", "wait 1");
        Assert.Contains("2/20", screen);
        Assert.Contains("Demon", screen);
        // energy: sent to a member once a day, and taken from a member who sent some
        screen = TestGame.Do(p, "click Item001/m_SendBtn", "wait 1");
        Assert.Contains("Success.", screen);
        Assert.Contains("[Item001/m_SendBtn] (disabled)", screen);
        // The member sends energy to the player on the server, which enables the player's receive
        // button for that row.
        lock (server::World.Lock) server::Session.GiveEnergy(Character("Guild38b"), Me);
        int energy = PlayerInfomation.Instance.Energy;
        screen = TestGame.Do(p, "click m_OkBtn", "wait 1", "click Item001/m_ReceiveBtn", "wait 1");
        Assert.Contains("[Item001/m_ReceiveBtn] (disabled)", screen);
        // Receiving adds exactly `SendEnergyHopeNum` to the client's energy.
        Assert.Equal(energy + GameEnum.SendEnergyHopeNum, PlayerInfomation.Instance.Energy);
        screen = TestGame.Do(p, "click Item001/m_Btn", "wait 1");
        Assert.Contains("== GuildMemberManager_Dlg", screen);
        Assert.Contains("[m_DowngradeBtn]", screen);
        Assert.Contains("[m_HandoverBtn]", screen);
        // Promotion is confirmed in `Popup_Dlg`, and the member's rank text changes.
        screen = TestGame.Do(p, "click m_UpgradeBtn", "wait 1", "click Popup_Dlg/m_OkBtn", "wait 1", "click m_OkBtn");
        Assert.Contains("Guardian", screen);
        // Firing drops the member count back to one and removes the row.
        screen = TestGame.Do(p, "click Item001/m_Btn", "wait 1", "click m_FireBtn", "wait 1", "click Popup_Dlg/m_OkBtn", "wait 1");
        Assert.Contains("1/20", screen);
        Assert.DoesNotContain("Guild38b", screen);
        // A new member who has also sent energy, so the bulk send and bulk receive both have work
        // to do.
        Applicant("Guild38d");
        TestGame.Do(p, "wait 1", "click m_ApplyBtn", "wait 1", "click Item000/m_AcceptBtn", "wait 1", "click m_OkBtn", "click GuildApplicant_Dlg/m_BackBtn", "wait 1");
        lock (server::World.Lock) server::Session.GiveEnergy(Character("Guild38d"), Me);
        energy = PlayerInfomation.Instance.Energy;
        Assert.Contains("Success.", TestGame.Do(p, "click m_SendAllBtn", "wait 1"));
        screen = TestGame.Do(p, "click m_OkBtn", "click m_GetAllBtn", "wait 1");
        Assert.Contains("Success.", screen);
        Assert.Contains("[Item001/m_SendBtn] (disabled)", screen);
        Assert.Equal(energy + GameEnum.SendEnergyHopeNum, PlayerInfomation.Instance.Energy);
        // After handing leadership to the member, the player only gets the exit button and no
        // longer the disband one.
        screen = TestGame.Do(p, "click m_OkBtn", "click Item001/m_Btn", "wait 1", "click m_HandoverBtn", "wait 1", "click Popup_Dlg/m_OkBtn", "wait 1");
        Assert.Contains("[m_ExitBtn]", screen);
        Assert.DoesNotContain("[m_DismissBtn]", screen);
        screen = TestGame.Do(p, "click m_ExitBtn", "wait 1", "click Popup_Dlg/m_OkBtn", "wait 2");
        Assert.Contains("== GuildHomeEmpty_Panel", screen);
    }

    [Fact]
    public void DonateLevelUpAndLivenessBoxes()
    {
        Player p = GuildLeader("Guild39a", "Home39");
        string screen = TestGame.Do(p, "click m_DonateBtn", "wait 1");
        Assert.Contains("== GuildDonate_Dlg", screen);
        Assert.Contains("Donations left today: 1/1", screen);
        // `GuildLeader` left no spare gold, so this donation tier is refused.
        Assert.Contains("Not enough gold.", TestGame.Do(p, "click m_ItemList2/m_DonateBtn", "wait 1"));
        lock (server::World.Lock)
        {
            Me.Player.Gold += 100;
            // The 100 added gold pays for this tier's donation, which brings 150 exp.
            server::Session.GuildOf(Me).Exp = 900;   // the guild's exp so far, so that this donation makes the next level's
        }
        screen = TestGame.Do(p, "click Popup_Dlg/m_CancelBtn", "click m_ItemList2/m_DonateBtn", "wait 1");
        Assert.Contains("Success!", screen);
        Assert.Contains("Donations left today: 0/1", screen);
        // With the day's single donation used, every tier's button turns disabled, the first one
        // included.
        Assert.Contains("[m_ItemList0/m_DonateBtn] (disabled)", screen);
        Assert.Contains("Lv.1 Home39", screen);
        // 900 plus the donation's 150 gives 1050 against level 1's 1000, so the level-up becomes
        // possible.
        Assert.Contains("1050[-]/1000", screen);
        screen = TestGame.Do(p, "click m_OkBtn", "click GuildDonate_Dlg/m_CloseBtn", "wait 1", "click m_LevelUpBtn", "wait 1");   // the leader spends it
        Assert.Contains("Lv.2 Home39", screen);
        // 1050 minus 1000 leaves 50 against level 2's 2000.
        Assert.Contains("50[-]/2000", screen);
        Assert.Contains("Unlock this chest for 50[GL]? The guild has 150[GL].", TestGame.Do(p, "click m_OkBtn", "click m_BoxList0/m_Boxbtn", "wait 1"));
        // The first click asks to unlock, the confirmation pays for it, and a second click opens
        // the reward.
        screen = TestGame.Do(p, "click Popup_Dlg/m_OkBtn", "wait 1", "click m_OkBtn", "click m_BoxList0/m_Boxbtn", "wait 1");
        Assert.Contains("== GuildBoxReward_Dlg", screen);
        Assert.Contains("×1000", screen);
        Assert.Contains("1500", screen);
        Assert.Contains("[m_BoxList0/m_Boxbtn] (disabled)", screen);
        // Liveness is read from the client's clan model after the chest is taken.
        Assert.Equal(100u, PlayerInfomation.Instance.Clan.Liveness);
        screen = TestGame.Do(p, "click GuildBoxReward_Dlg/m_BGBackBtn", "wait 1", "click m_BoxList1/m_Boxbtn", "wait 1", "click Popup_Dlg/m_OkBtn", "wait 1");
        Assert.Contains(TestGame.Refusal(EServerErrorType.EST_NOT_ENOUGH_LIVENESS), screen);   // box 2 needs 150
        // The right-hand menu's leaderboard opens with the guild board tab selected.
        Assert.Contains("[m_GuildRankBtn] (on)", TestGame.Do(p, "click m_OkBtn", "click m_RightBtn", "click m_LeaderBoardBtn", "wait 2"));   // the guild board
    }

    // The guild shop is Shop_Panel's guild tab (EST_DMons), opened from the lobby's shop building; it sells for the
    // member's contribution, which a donation gives.
    [Fact]
    public void GuildShopSellsForContribution()
    {
        Player p = GuildLeader("Guild39s", "Shop39");
        lock (server::World.Lock) Me.Player.Gold += 100;
        // The donation is what gives the player contribution to spend in the shop.
        TestGame.Do(p, "click m_DonateBtn", "wait 1", "click m_ItemList2/m_DonateBtn", "wait 1", "click m_OkBtn", "click GuildDonate_Dlg/m_CloseBtn");
        TestGame.TapBuilding(Panel_Top.SceneMain_ItemType_Shop);
        string screen = TestGame.Do(p, "wait 2", "click m_GuildBtn", "wait 2");
        Assert.Contains("== Shop_Panel", screen);
        Assert.Contains("[m_GroceriesBtn] (off)", screen);
        Assert.Contains("[m_GuildBtn] (on)", screen);
        Assert.Contains("Iron Sword Shard", screen);
        // Contribution 150 before any purchase.
        Assert.Contains("  150\n", screen);
        // Shop rows are named by index; item `02` is locked behind guild level 2.
        Assert.Contains("Needs guild level 2.", TestGame.Do(p, "click 02", "wait 1"));
        screen = TestGame.Do(p, "click m_OkBtn", "click 01", "wait 1", "click m_BuyBtn", "wait 2");
        Assert.Contains("Success!", screen);
        // One of the item's three daily purchases is used, and 50 contribution remains, so the
        // item costs 100.
        Assert.Contains("Left: 2/3", screen);
        Assert.Contains("  50\n", screen);
        screen = TestGame.Do(p, "click m_OkBtn", "click 01", "wait 1", "click m_BuyBtn", "wait 2");
        Assert.Contains(TestGame.Refusal(EServerErrorType.EST_NOT_ENOUGH_DEDICATE), screen);   // refused: 50 left of the 100 it costs
        // The refused purchase leaves the count unchanged.
        Assert.Contains("Left: 2/3", screen);
    }

    // No first-commit screen sends the guild 'myst' war's requests: the test sends its GetInfo as a screen would,
    // and the answer comes back through the wired receiver to its MenuObject event (or the error popup).
    [Fact]
    public void GuildMystReceiverIsWired()
    {
        Player p = GuildLevelGuest("Guild40a");
        GuildMyst_FightInfo got = null;
        // The handler records the server's answer, so `got` shows whether the success path was
        // taken.
        MenuObject.Instance.onGuildMyst_GetInfo_Succeed += data => got = data;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGuildMyst_Game_Client_SendRequest.GuildMyst_GetInfo());
        string screen = TestGame.Do(p, "wait 1");
        // Without a guild the request ends in the error popup and the success handler never runs.
        Assert.Contains("== PopupS_Dlg", screen);
        Assert.Null(got);
        lock (server::World.Lock) Me.Player.Gold += (uint)GameEnum.GuildCreateCost;
        TestGame.Do(p, "click m_OkBtn");
        TapGuildBuilding(p);
        // Same guild creation as `GuildLeader`; the error popup is closed first.
        TestGame.Until(p, "1/20", "type m_NameField Home40", "click m_CreateBtn");
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGuildMyst_Game_Client_SendRequest.GuildMyst_GetInfo());
        TestGame.Do(p, "wait 1");
        Assert.NotNull(got);
        // Once the player is in a guild, the same request succeeds, with a fresh guild's score of
        // zero.
        Assert.Equal(0, got.SelfScore);
    }
}
