using Xunit;

// The start as a new player makes it: the player builds the first scene, and a new guest logs in against the
// server stand-in, names the character, plays the tutorial battle and reaches the home screen.
public class StartTests
{
    [Fact]
    public void NewGuestLogsInThroughTheTutorialBattleToTheHomeScreen()
    {
        Player player = TestGame.Start();
        Assert.Contains("== ServerList_Dlg", TestGame.Do(player, "click m_StartUpBtn", "click m_GuestLoginBtn", "wait 2"));
        Assert.Contains("== FirstLogin_Panel", TestGame.Do(player, "click 1", "wait 2"));
        Assert.Contains("The name is too short.", TestGame.Do(player, "type m_Input ab", "click m_SendBtn"));
        Assert.Contains("== Ingame_Panel", TestGame.Do(player, "click m_OkBtn", "type m_Input NewHero", "click m_SendBtn", "wait 5"));
        string home = TestGame.Do(player, "click m_PlayerItems0/m_Btn", "click m_AutoBtn", "wait 30", "click m_ChestBtn", "wait 10", "click m_SkipBtn", "wait 5");
        Assert.Contains("== Home_Panel", home);
        Assert.Contains("NewHero", home);
        Assert.Contains("Lv.1", home);
        Assert.Contains("500", home);
    }
}
