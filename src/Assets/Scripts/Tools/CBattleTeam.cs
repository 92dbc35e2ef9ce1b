/*
 * Holds a mutable int battle mode that callers compare against the PVE, PVP and Lostidland
 * constants. Soccer is one shared instance that starts at PVE, so calling Set on it changes the
 * value for every holder.
 */
using System.Security.Cryptography;
using UnityEngine;

public class CBattleTeam 
{
    public const int CBattleTeam_PVE = 0;
    public const int CBattleTeam_PVP = 1;
    public const int CBattleTeam_Lostidland = 2;
    public static class Type { public const int Pvp = CBattleTeam_PVP; }
    public static readonly CBattleTeam Soccer = new CBattleTeam(CBattleTeam_PVE);
    private int _value;
    public CBattleTeam(int v)
    {
        _value=v;
    }
    public int Get()
    {
       return _value;
    }
    public void Set(int v)
    {
        _value=v;
    }
}
