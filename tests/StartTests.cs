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
        Assert.DoesNotContain("[m_AutoBtn]", TestGame.Do(player, "wait 1"));   // the tutorial battle: no Auto
        Assert.Equal("usage: wait SECONDS", player.Run("wait 1s"));   // a wait that is not a number is refused, and the player goes on
        Assert.Contains("== Plot_Dlg", TestGame.WinTutorial(player));
        string home = TestGame.Until(player, "== Home_Panel", "click m_SkipBtn");
        Assert.Contains("NewHero", home);
        Assert.Contains("Lv.1", home);
        Assert.Contains("500", home);
        // the login keeps no password in the PlayerPrefs file
        Assert.DoesNotContain("KGPassword", System.IO.File.ReadAllText(System.Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")));
    }
}
