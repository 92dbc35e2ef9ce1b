// Stand-in for the game's servers: the character's exp, level and energy. Exp past the level's Exp (playerlevel.level)
// raises the level, pays the new level's rewards (Reward1..3) and refills the energy to the new level's Energy;
// the client hears it through On_UpdateExp (which raises On_LevelUp), the money and the energy.
// Below the level's Energy a point comes back every five minutes (the "05:00" GUI_Top shows when it is full); EnergyTime,
// sent with the energy, is when the next one is due, which the client counts down to. The points due are counted when
// energy is spent, at login and at the client's ping (every 30 seconds), which sends them.
public partial class Session
{
    public const int EnergyRevertTime = 300;

    public void SendEnergy()
    {
        Player pl = Player;
        Send(ProtocolGame_METHOD.uMethodID_UpdateUserEnergy, o => { o.WriteUint((uint)pl.Energy); o.WriteUint((uint)pl.MaxEnergy); o.WriteUint64((ulong)pl.EnergyTime); });
    }

    // the points come back since the last count; while the energy is full the next is due five minutes from now.
    // Whether any came back.
    private bool RefillEnergy()
    {
        Player pl = Player;
        int energy = pl.Energy;
        for (; pl.Energy < pl.MaxEnergy && pl.EnergyTime <= Now; pl.EnergyTime += EnergyRevertTime) pl.Energy++;
        if (pl.Energy >= pl.MaxEnergy) pl.EnergyTime = Now + EnergyRevertTime;
        return pl.Energy != energy;
    }

    public void GainExp(int exp)
    {
        Player pl = Player;
        if (pl == null || exp <= 0) return;
        Table levels = Tables.Get("playerlevel.level");
        pl.Exp += exp;
        bool raised = false;
        while (pl.NextExp > 0 && pl.Exp >= pl.NextExp && levels.Find("Level", pl.Level + 1) != null)
        {
            pl.Exp -= pl.NextExp;
            pl.Level++;
            string[] row = levels.Find("Level", pl.Level);
            for (int i = 1; i <= 3; ++i) pl.Grant(levels.Int(row, "Reward" + i + "Type"), levels.Int(row, "Reward" + i + "Count"));
            if (pl.Energy < pl.MaxEnergy) pl.Energy = pl.MaxEnergy;
            raised = true;
        }
        Send(ProtocolGame_METHOD.uMethodID_UpdateExp, o => { o.WriteUint((uint)pl.Level); o.WriteUint((uint)pl.Exp); o.WriteUint((uint)pl.NextExp); });
        if (!raised) return;
        SendMoney();
        SendEnergy();
    }
}
