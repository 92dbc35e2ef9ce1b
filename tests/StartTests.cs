using Xunit;

// The start as a new player makes it: the player builds the first scene, and a new guest logs in against the
// server stand-in, names the character, plays the tutorial battle and reaches the home screen.
public class StartTests
{
    [Fact]
    public void NewGuestLogsInThroughTheTutorialBattleToTheHomeScreen()
    {
        Player player = TestGame.Start();
        Assert.Contains("== ServerList_Dlg", TestGame.Until(player, "== ServerList_Dlg", "click m_StartUpBtn", "click m_GuestLoginBtn"));
        Assert.Contains("== FirstLogin_Panel", TestGame.Until(player, "== FirstLogin_Panel", "click 1"));
        Assert.Contains("The name is too short.", TestGame.Do(player, "type m_Input ab", "click m_SendBtn"));
        Assert.Contains("== Ingame_Panel", TestGame.Until(player, "== Ingame_Panel", "click m_OkBtn", "type m_Input NewHero", "click m_SendBtn"));
        // the tutorial battle: no Auto, no Pause; the heroes are summoned by hand and the win goes straight to the story
        string battle = TestGame.Do(player, "wait 1");
        Assert.DoesNotContain("[m_AutoBtn]", battle);
        TestGame.Until(player, "== Plot_Dlg", "click m_PlayerItems0/m_Btn", "wait 3", "click m_PlayerItems1/m_Btn", "wait 3", "click m_PlayerItems2/m_Btn");
        string home = TestGame.Until(player, "== Home_Panel", "click m_SkipBtn");
        Assert.Contains("NewHero", home);
        Assert.Contains("Lv.1", home);
        Assert.Contains("500", home);
    }
}
