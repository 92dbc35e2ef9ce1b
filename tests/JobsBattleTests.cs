using System.IO;
using Xunit;

public class JobsBattleTests
{
    static string Tap(Player player, int building)
    {
        MenuObject.Instance.On_LobbyMainCameraClick(building);
        return TestGame.Do(player, "wait 1");
    }

    [Fact]
    public void Explore()
    {
        StreamWriter log = new StreamWriter("/tmp/O/log.txt") { AutoFlush = true };
        System.Console.SetOut(log); System.Console.SetError(log);
        Player player = TestGame.AtHome("Ob" + System.Environment.ProcessId);
        string s = Tap(player, Panel_Top.SceneMain_ItemType_PVE);
        foreach (string c in File.ReadAllLines("/tmp/O/cmds.txt")) { log.WriteLine("> " + c); s = TestGame.Do(player, c); log.WriteLine(s); }
        File.WriteAllText("/tmp/O/t.txt", s);
    }
}
