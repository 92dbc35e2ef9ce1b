using UnityEngine;

/// <summary>
/// A DataSet row keyed by ID, holding four float win and loss values for normal and super fights,
/// plus two bool flags read from columns 5 and 6.
/// </summary>
public  class Fing5FightRoundData : DataSet
{
    public Fing5FightRoundData() { }

    [Parse(0, true)]
    public int ID { get; private set; }
    [Parse(1)]
    public float NormalFightWin { get; private set; }
    [Parse(2)]
    public float NormalFightLost { get; private set; }
    [Parse(3)]
    public float SuperFightWin { get; private set; }
    [Parse(4)]
    public float SuperFightLost { get; private set; }
    [Parse(5)]
    public bool HasSuperFight { get; private set; }

    [Parse(6)]
    public bool Clear { get; private set; }
}
