/*
 * A DataSet row type keyed by Id in column 0, with five integer stat values read from columns 1 to
 * 5.
 */
using UnityEngine;

public class DevilFruitMaxData : DataSet
{
    public DevilFruitMaxData() { }

    [Parse(0, true)]
    public int Id { get; private set; }

    [Parse(1)]
    public int HP { get; private set; }
    [Parse(2)]
    public int ATK { get; private set; }
    [Parse(3)]
    public int DEF { get; private set; }
    [Parse(4)]
    public int MATK { get; private set; }
    [Parse(5)]
    public int MDEF { get; private set; }
}
